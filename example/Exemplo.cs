/*
 * Runs a command-line demo with a text and a serial. It prints the text's cipher, the cipher
 * decrypted, the text's MD5, the hashed disk serial and whether the serial is accepted. It then
 * stores the cipher in the registry, reads it back decrypted and deletes it. It returns 1 with a
 * usage line unless exactly two arguments are given, otherwise 0.
 */
using System;
using Microsoft.Win32;

namespace ServerClassSpace
{
    public class Exemplo
    {
        public static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.WriteLine("Uso: Example.exe <texto> <serial>");
                return 1;
            }
            string texto = args[0];
            string serial = args[1];
            var criptografia = new Criptografia();
            var numeroSerial = new NumeroSerial();
            var registro = new Registro();

            string cifra = criptografia.Criptografar(texto);
            Console.WriteLine("Texto cifrado: " + cifra);
            Console.WriteLine("Cifra decifrada: " + criptografia.Descriptografar(cifra));
            Console.WriteLine("MD5 do texto: " + NumeroSerial.CalculateMD5Hash(texto));
            Console.WriteLine("Serial do disco (MD5): " + numeroSerial.GetNoSerialHD());
            Console.WriteLine("Serial aceito: " + numeroSerial.Testar(serial));

            // Software\Wow6432Node is created under LocalMachine before GetSoftwareRoot runs.
            // CreateSubKey simply opens the key if it already exists.
            Registry.LocalMachine.CreateSubKey(@"Software\Wow6432Node");
            RegistryKey raiz = registro.GetSoftwareRoot();
            registro.WriteRegistry(raiz, "Security", "Valor", cifra);
            Console.WriteLine("Lido do registro e decifrado: " + criptografia.Descriptografar((string)registro.ReadRegistry(raiz, "Security", "Valor")));
            Console.WriteLine("Apagado do registro: " + registro.DelRegistry(raiz, "Security", "Valor"));
            return 0;
        }
    }
}
