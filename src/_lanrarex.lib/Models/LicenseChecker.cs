/*
 * Wraps one CryptoLicense that is configured and loaded once, when the checker is built. It counts
 * as valid only if that load succeeded and the status is Genuine. SetLicenseCode applies a new
 * code and throws unless the status becomes Genuine, and Save persists it. The static Instance
 * shares this state with callers.
 */
using System;
using LogicNP.CryptoLicensing;

namespace _lanrarex.lib.Models
{
    internal class LicenseChecker
    {
        private readonly CryptoLicense ret;
        private readonly bool licenseExist;

        public LicenseChecker()
        {
            ret = new CryptoLicense();
            ret.ValidationKey = "AAgCggCPnt3O8BavqPzK6QqSZXIsd/XEMRYbS+dQrtyL3K9STuoiUDbka28gYKH2v69VOPambJscc8cEGeu5VCvMYpaNiX3CkqUDkrino1wGCIgy8D6pk//rfTJ6cD+V5zwlRFcZ+6LQJy3LmXvgOXN1Wpnu/wXFFwYCzoq5LYFaPv+G5HkbAwABAAE=";
            ret.StorageMode = (LicenseStorageMode)2;
            // The load result is captured only here, and SetLicenseCode does not change it.
            licenseExist = ret.Load();
        }

        public bool IsValid
        {
            get
            {
                return licenseExist && ret.Status == LicenseStatus.Genuine;
            }
        }
        
        internal void Save()
        {
            ret.Save();
        }

        internal void SetLicenseCode(string code)
        {
            ret.LicenseCode = code;
            if (ret.Status != LicenseStatus.Genuine)
            {
                throw new InvalidOperationException("LicenseCode is not valid." + ret.Status);
            }
        }

        internal string GetDataFiled(string fieldName)
        {
            return ret.GetUserDataFieldValue(fieldName, "#");
        }

        public string Status
        {
            get { return ret.Status.ToString(); }
        }

        public string MachineCode
        {
            // This is read from a fresh CryptoLicense rather than the shared one.
            get { return new CryptoLicense().GetLocalMachineCodeAsString(); }
        }

        public static LicenseChecker Instance = new LicenseChecker();
    }
}
