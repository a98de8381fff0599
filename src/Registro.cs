/*
 * Wraps reading, writing and deleting values under HKEY_LOCAL_MACHINE, turning failures into false
 * or null results. GetSoftwareRoot supplies a writable parent key, and the other methods open
 * subkeys beneath it. Those methods dispose the subkeys they open but never the parent, which the
 * caller still owns.
 */
using System;
using Microsoft.Win32;

namespace ServerClassSpace
{
    public class Registro
    {

        public Registro() { }

        public RegistryKey GetSoftwareRoot()
        {
            // An 8-byte pointer size means a 64-bit process, which is sent to the node holding
            // 32-bit programs' settings; a 32-bit process uses Software.
            string hkeyPath = IntPtr.Size == 8 ? @"Software\\Wow6432Node" : "Software";
            return Registry.LocalMachine.OpenSubKey(hkeyPath, true);
        }

        public bool WriteRegistry(RegistryKey parentKey, string subKey, string valueName, object value) {
            try {
                RegistryKey keyDb = parentKey.OpenSubKey(subKey, true);
                // Creates the subkey when it is missing, so the write also succeeds on first use.
                if(keyDb == null) keyDb = parentKey.CreateSubKey(subKey);
                using (keyDb) keyDb.SetValue(valueName, value);
                return true;
            }
	        catch (Exception) {
                return false;
            }
        }

        public object ReadRegistry(RegistryKey parentKey, string subKey, string valueName) {
            RegistryKey keyDb;
            object value = null;
            try {
                keyDb = parentKey.OpenSubKey(subKey);
                // A missing subkey and a missing value both end up returning null.
                if (keyDb == null) throw new Exception();
                using (keyDb) value = keyDb.GetValue(valueName);
                return value;
            }
            catch (Exception) {
                return value;
            }
        }

        public bool DelRegistry(RegistryKey parentKey, string subKey, string valueName)
        {
            try
            {
                RegistryKey keyDb = parentKey.OpenSubKey(subKey, true);
                if (keyDb == null) throw new Exception();
                // DeleteValue throws when the value is absent, so that case also returns false.
                using (keyDb) keyDb.DeleteValue(valueName);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

    }
}
