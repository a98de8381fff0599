/*
 * Derives a machine fingerprint from the serial number of the disk that holds Windows and compares
 * a given code with it. GetNoSerialHD reads the boot disk index from the WMI operating system
 * name, finds that drive's physical media and MD5-hashes its serial. Testar shortens the hash to
 * its first six and last six characters joined by a dash and compares the result with the code.
 */
using System;
using System.Management;
using System.Text;


namespace ServerClassSpace
{
    public class NumeroSerial
    {
        /// <summary>
        /// Returns the 32-character uppercase hex MD5 of the input's ASCII bytes; non-ASCII
        /// characters are encoded as '?' before hashing.
        /// </summary>
        public static string CalculateMD5Hash(string input) {
            var md5 = System.Security.Cryptography.MD5.Create();
            byte[] inputBytes = System.Text.Encoding.ASCII.GetBytes(input);
            byte[] hash = md5.ComputeHash(inputBytes);
            var sb = new StringBuilder();
            for (int i = 0; i < hash.Length;i++ ) {
                sb.Append(hash[i].ToString("X2"));
            }
            return sb.ToString();
        }

        public string GetNoSerialHD()
        {
            string s = "";
            string lsSerialHarddisk = "";
            try
            {
                ManagementObjectSearcher moSearcher = new ManagementObjectSearcher("Select * from Win32_OperatingSystem");
                foreach (ManagementObject wmi_HD in moSearcher.Get())
                {
                    s = wmi_HD["Name"].ToString();
                }
                // Takes the single digit after "Harddisk" in the OS name as the drive index, so
                // only indexes 0 to 9 are read.
                int li = s.IndexOf("Harddisk") + 8;
                int liHD= Convert.ToInt16(s.Substring(li, 1));

                moSearcher = new ManagementObjectSearcher("SELECT * FROM Win32_DiskDrive WHERE Index=" + liHD);
                foreach (ManagementObject wmi_HD in moSearcher.Get())
                {
                    ManagementObjectCollection collection = wmi_HD.GetRelated("Win32_PhysicalMedia");
                    // If several media entries match, the last serial read wins.
                    foreach (ManagementObject mo in collection)
                    {
                        lsSerialHarddisk  = CalculateMD5Hash (mo["SerialNumber"].ToString());
                    }
                }
            }
            catch
            {
                // Any WMI or parsing failure yields an empty string.
                lsSerialHarddisk ="";
            }

            return (lsSerialHarddisk);
        }

        public bool Testar(string Serial)
        {

            string lsSerialHarddisk = null;
            string lsSerial = null;
            string lsSerialFinal = null;

            lsSerialHarddisk = GetNoSerialHD();

            lsSerial = lsSerialHarddisk;
            String sb = lsSerial;

            int j = sb.Length;

            // Needs a hash of at least six characters; an empty result from GetNoSerialHD makes
            // Substring throw here.
            lsSerialFinal = sb.Substring(0, 6) + "-" + sb.Substring(j - 6, 6);
            
            if (lsSerialFinal == Serial)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
