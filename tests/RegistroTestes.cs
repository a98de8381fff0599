/*
 * Exercises writing, reading and deleting a value under the software root, using a dedicated
 * subkey that each test starts without.
 */
using Microsoft.Win32;
using Xunit;

namespace ServerClassSpace
{
    public class RegistroTestes
    {
        private const string SubChave = "SecurityTestes";
        private readonly Registro registro = new Registro();
        private readonly RegistryKey raiz;

        public RegistroTestes()
        {
            // Software\Wow6432Node is created before GetSoftwareRoot is called, as in
            // Exemplo.Main.
            Registry.LocalMachine.CreateSubKey(@"Software\Wow6432Node");
            raiz = registro.GetSoftwareRoot();
            // xUnit builds a new instance for each test, so this clears leftovers before every
            // test. Passing false avoids an exception when the subkey is absent.
            raiz.DeleteSubKeyTree(SubChave, false);
        }

        [Fact]
        public void GravaLeEApagaUmValorSobARaizDoSoftware()
        {
            Assert.True(registro.WriteRegistry(raiz, SubChave, "Valor", "x"));
            Assert.Equal("x", registro.ReadRegistry(raiz, SubChave, "Valor"));
            Assert.True(registro.DelRegistry(raiz, SubChave, "Valor"));
            Assert.Null(registro.ReadRegistry(raiz, SubChave, "Valor"));
        }

        [Fact]
        public void SubChaveOuValorQueNaoExisteNaoSeLeNemApaga()
        {
            Assert.Null(registro.ReadRegistry(raiz, SubChave, "Valor"));
            // The subkey now exists but has no value, so the false result comes from the missing
            // value rather than from a missing subkey.
            raiz.CreateSubKey(SubChave);
            Assert.False(registro.DelRegistry(raiz, SubChave, "Valor"));
        }
    }
}
