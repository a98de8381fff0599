/*
 * Turns a string into uppercase hex text and back, using a fixed repeating key and a chained
 * offset. Criptografar writes a random seed byte as the first hex pair. For each character it then
 * adds the previous output byte modulo 255 and XORs the result with the next key character.
 * Descriptografar reads the seed and undoes both steps pair by pair, walking the key with the same
 * wrapping 1-based position.
 */
using System;

namespace ServerClassSpace
{
    public class Criptografia
    {

        /// <summary>
        /// Both methods cycle through this key one character at a time, so changing it makes
        /// earlier output undecodable.
        /// </summary>
        private const string Key = "YUQL23KL23DF90WI5E1JAS467NMCXXL6JAOAUWWMCL0AOMM4A4VZYW9KHJUI2347EJHJKDF3424SKLK3LAKDJSL9RTIKJ";

        public Criptografia() {}

        public string Criptografar(string str) {

            if (str != "")
            {
                string CaracterHEX = "";
                int KeyLength, KeyPos, offset, srcPos, srcAsc, RandomAsc, KeyAsc = 0;
                Random rnd = new Random();

                // Retries until the seed prints as exactly two hex digits (16 to 255), so the
                // reader can always take the first two characters as the seed.
                while (true)
                {
                    RandomAsc = rnd.Next(0, 256);
                    CaracterHEX = Convert.ToString(RandomAsc, 16).ToUpper();
                    if (CaracterHEX.Length == 2)  break;
                }

                offset = RandomAsc;
                int strLen = str.Length;
                string Retorno = CaracterHEX;
                srcPos = 1;
                KeyLength = Key.Length;
                KeyPos = 0;
                while (srcPos <= strLen)
                {
                    // The offset is the previous output byte, or the seed for the first character;
                    // for example, 'A' (65) with offset 32 gives 97 before the XOR.
                    srcAsc = (str[srcPos-1]+offset) %255;
                    // KeyPos runs 1 to KeyLength and then wraps back to 1.
                    if (KeyPos < KeyLength)
                    {
                        KeyPos += 1;
                    }
                    else
                    {
                        KeyPos = 1;
                    }
                    KeyAsc = Key[KeyPos-1];

                    srcAsc = srcAsc ^ KeyAsc;

                    if (Convert.ToString(srcAsc, 16).ToUpper().Length>1)
                    {
                        CaracterHEX = Convert.ToString(srcAsc, 16).ToUpper();
                    }
                    else
                    {
                        CaracterHEX = "0" + Convert.ToString(srcAsc, 16).ToUpper();
                    }

                    Retorno += CaracterHEX;
                    // Chaining means each output byte shifts the next character, so changing one
                    // input character alters every pair after it.
                    offset = srcAsc;
                    srcPos += 1;
                }

                return Retorno;
                 
            }
            else 
            {
                return null;
            }
        }

        public string Descriptografar(string str) {

            
            string Retorno = ""; 
            try
            {
                if (str != "")
                {
                    int x, KeyLength, KeyPos, offset, srcPos, srcAsc, KeyAsc;

                    KeyLength = Key.Length;
                    // The first hex pair is the seed that the encryptor used as its first offset.
                    offset = Convert.ToInt32(str.Substring(0, 2), 16);
                    srcPos = 3;
                    KeyPos = 0;
                    srcAsc = 0;
                    while (true)
                    {
                        srcAsc = Convert.ToInt32(str.Substring(srcPos-1, 2),16);
                        if (KeyPos < KeyLength)
                        {
                            KeyPos += 1;
                        }
                        else
                        {
                            KeyPos = 1;
                        }
                        KeyAsc = Key[KeyPos-1];
                        x = srcAsc ^ KeyAsc;
                        // Undoes the modulo 255 from encryption: plain 250 with offset 10 was
                        // stored as 5, and 255 + 5 - 10 restores 250.
                        if (x <= offset)
                        {
                            x = 255 + x - offset;
                        }
                        else
                        {
                            x = x - offset;
                        }
                        Retorno += (char)x;
                        offset = srcAsc;
                        srcPos += 2;
                        // Stops after the last full pair; a text holding only the seed pair makes
                        // Substring throw, which returns an empty string.
                        if (srcPos >= str.Length)
                        {
                            break;

                        }
                    }
                } 
            }
            catch
            {
                // Malformed hex or a null input lands here and yields an empty string instead of
                // an exception.
                Retorno="";
            }
            return Retorno;
            
        }

    }
}
