// Stand-in for WMI (System.Management), which does not run here: it knows one disk, Harddisk0, and reads this machine's /etc/machine-id as that disk's serial number.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace System.Management
{
    public class ManagementObjectSearcher
    {
        private readonly string consulta;

        public ManagementObjectSearcher(string query)
        {
            consulta = query;
        }

        public ManagementObjectCollection Get()
        {
            var objetos = new List<ManagementObject>();
            // Only these two query forms give any objects here. Any other query yields an empty
            // collection, whereas WMI would evaluate it.
            if (Regex.IsMatch(consulta, @"\bfrom\s+Win32_OperatingSystem\b", RegexOptions.IgnoreCase))
            {
                objetos.Add(new ManagementObject("Name", Environment.OSVersion.VersionString + @"|/|\Device\Harddisk0\Partition1"));
            }
            else if (Regex.IsMatch(consulta, @"\bfrom\s+Win32_DiskDrive\s+where\s+Index\s*=\s*0\s*$", RegexOptions.IgnoreCase))
            {
                var midiaFisica = new ManagementObject("SerialNumber", File.ReadAllText("/etc/machine-id").Trim());
                objetos.Add(new ManagementObject("Index", 0, midiaFisica));
            }
            return new ManagementObjectCollection(objetos);
        }
    }

    public class ManagementObject
    {
        private readonly string propriedade;
        private readonly object valor;
        private readonly ManagementObject midiaFisica;

        internal ManagementObject(string propriedade, object valor, ManagementObject midiaFisica = null)
        {
            this.propriedade = propriedade;
            this.valor = valor;
            this.midiaFisica = midiaFisica;
        }

        public object this[string propertyName]
        {
            get
            {
                // An unknown property name throws KeyNotFoundException in this stub, whereas
                // System.Management throws ManagementException.
                if (propertyName != propriedade) throw new KeyNotFoundException(propertyName);
                return valor;
            }
        }

        public ManagementObjectCollection GetRelated(string relatedClass)
        {
            var relacionados = new List<ManagementObject>();
            if (relatedClass == "Win32_PhysicalMedia" && midiaFisica != null) relacionados.Add(midiaFisica);
            return new ManagementObjectCollection(relacionados);
        }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        private readonly List<ManagementObject> objetos;

        internal ManagementObjectCollection(List<ManagementObject> objetos)
        {
            this.objetos = objetos;
        }

        public IEnumerator GetEnumerator()
        {
            return objetos.GetEnumerator();
        }
    }
}
