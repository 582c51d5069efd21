// Stand-in for the LogicNP.CryptoLicensing library, which cannot be had here. It holds only the members
// F4 PRO's LicenseChecker calls, and it always refuses: no licence is ever found or accepted.
using System;
using System.Security.Cryptography;
using System.Text;

namespace LogicNP.CryptoLicensing
{
    public enum LicenseStatus { NotValidated, Invalid, Licensed, Genuine }

    public enum LicenseStorageMode { None, RegistryLocalKey, RegistryCurrentUserKey }

    public class CryptoLicense
    {
        public string ValidationKey { get; set; }

        public LicenseStorageMode StorageMode { get; set; }

        public string LicenseCode { get; set; }

        public LicenseStatus Status
        {
            get { return LicenseCode == null ? LicenseStatus.NotValidated : LicenseStatus.Invalid; }
        }

        // No licence is stored anywhere this stand-in can read.
        public bool Load()
        {
            return false;
        }

        public void Save()
        {
        }

        public string GetUserDataFieldValue(string fieldName, string separator)
        {
            return null;
        }

        public bool IsFeaturePresentEx(int feature)
        {
            return false;
        }

        public string GetLocalMachineCodeAsString()
        {
            string machine = Environment.MachineName + "|" + Environment.OSVersion + "|" + Environment.ProcessorCount;
            using (SHA1 sha = SHA1.Create())
            {
                return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(machine)));
            }
        }
    }
}
