/*
 * Loads one license from the local-machine registry into a shared instance and derives its state:
 * validity, a feature flag, the subscription end date, days remaining and a readable summary.
 * Validity needs both a successful load at construction and a Licensed status. Subscription checks
 * compare the fixed BuildDate with the user-data field "SubscriptionValidTill", where an empty
 * field means no end. CXyzParameters builds four consecutive bands from default bounds.
 */
using System;
using System.Text;
using F4_PRO.Analyzer;
using F4_PRO.Properties;
using LogicNP.CryptoLicensing;

namespace F4_PRO
{
	/// <summary>
	/// Field initializers run before the constructor body, so the bands use these defaults: XX 0–5
	/// (DEFAULT_XX_START is never set), X 5–30, Y 30–60, Z 60–150. Each band starts where the
	/// previous one ends, so one boundary value moves two bands.
	/// </summary>
	public class CXyzParameters
	{
		public double DEFAULT_XX = 5D;
		public double DEFAULT_XX_START;
		public double DEFAULT_X = 30D;
		public double DEFAULT_Y = 60D;
		public double DEFAULT_Z = 150D;

		public CXyzParameters()
		{

			XX = new CBand() { Start = DEFAULT_XX_START, End = DEFAULT_XX };
			X = new CBand() { Start = DEFAULT_XX, End = DEFAULT_X };
			Y = new CBand() { Start = DEFAULT_X, End = DEFAULT_Y };
			Z = new CBand() { Start = DEFAULT_Y, End = DEFAULT_Z };
		}

		public CBand XX { get; set; }
		public CBand X { get; set; }
		public CBand Y { get; set; }
		public CBand Z {get;set; }
	}
	
	class LicenseChecker
	{
		
		/// <summary>
		/// Creating this shared instance runs the constructor, which reads the registry.
		/// </summary>
		public static LicenseChecker Instance = new LicenseChecker();
		readonly LogicNP.CryptoLicensing.CryptoLicense ret;
		readonly bool licenseExist;

		public LicenseChecker()
		{
			ret = new LogicNP.CryptoLicensing.CryptoLicense();
			ret.ValidationKey = "YOUR_VALIDATION_KEY";
			ret.StorageMode = LicenseStorageMode.RegistryLocalKey;
			// Fixed once here, so a code applied later through SetLicenseCode changes Status but
			// leaves IsValid false until a new instance loads.
			licenseExist = ret.Load();
		}		

		public bool IsValid
		{
			get { return licenseExist && ret.Status == LicenseStatus.Licensed; }
		}

        public bool IsFeacherPRO { get { return ret.IsFeaturePresentEx(2); } }

        public DateTime BuildDate { get { return new DateTime(2017, 11, 14); } }

        public bool SubscribtionActive
        {
            get
            {

                if (IsValid)
                {
                    // An empty field means no end date, so every build counts as covered.
                    var time = GetDataFiled("SubscriptionValidTill");
                    if (string.IsNullOrWhiteSpace(time))
                    { return true; }


                    // Example: a subscription ending before BuildDate does not cover this build,
                    // so the result is false.
                    if (BuildDate > SubscribtionDate)
                    {
                        return false;
                    }

                    return BuildDate <= SubscribtionDate ? true : false;

                }
                else { return false; }
            }
        }

		public DateTime SubscribtionDate
		{
			get	   
			  {
				string sstr = GetDataFiled("SubscriptionValidTill");
				if (string.IsNullOrWhiteSpace(sstr))
				{
					// A far-future value stands for no end date, so comparisons with BuildDate and
					// the current time treat it as unlimited.
					return new DateTime(2100, 1, 1);
				}
				else
				{
					// DateTime.Parse uses the current culture and throws on unparsable text;
					// neither SubscribtionActive nor GetTextInfo catches this.
					return DateTime.Parse(sstr);
				}
			}
		}

		public string SubscribtionDayEnd
        {
            get
            {
                var date = GetDataFiled("SubscriptionValidTill");
                var buildDate = GetDataFiled("Date Purchased");
                if (string.IsNullOrWhiteSpace(date))
                {
                    return Resources.UnlimTime;
                }
                // Whole or fractional days from BuildDate to the end date, negative if it ended
                // earlier; an end ten days after the build gives "10".
                var enddate = DateTime.Parse(date)-BuildDate;
                return enddate.TotalDays.ToString();
            }
        }

		internal void Save()
		{
			ret.Save();
			
		}

		internal void SetLicenseCode(string code)
		{
			ret.LicenseCode = code;
			// The code stays assigned even when this throws, and nothing is stored until Save is
			// called.
			if (ret.Status != LogicNP.CryptoLicensing.LicenseStatus.Licensed)
			{
				throw new InvalidOperationException(Resources.NotLicValid);
			}
		}

		internal string GetDataFiled(string fieldName)
		{
			var prop=ret.GetUserDataFieldValue(fieldName, "#");
			return prop;
		}

        public string Status { get { return ret.Status.ToString(); } }

        /// <summary>
        /// Uses a new license object, so the result does not depend on the loaded license.
        /// </summary>
        public string MachineCode => new CryptoLicense().GetLocalMachineCodeAsString();
    

	    internal string GetTextInfo()
		{
			StringBuilder sb = new StringBuilder();

			if (IsValid)
			{
			
                string subMessage;
				// Checked first, so a subscription that does not cover this build prints its
				// message without the valid-license line. An empty end field maps to the
				// far-future date and therefore lands in the next branch, printing that date.
				if(BuildDate> SubscribtionDate)
				{
                    subMessage = Resources.LicInfoVerNevhoditVPodpisku;
				}
                else if (SubscribtionDate> DateTime.Now)
                {

					sb.AppendLine(Resources.licValid);
                    subMessage = Resources.LicEndSub + SubscribtionDate.ToString("dd MMMM yyyy");

                }
                else
                {
                    sb.AppendLine(Resources.licValid);
                    subMessage =Resources.NetLicenziiPodpis;
                }
				sb.AppendLine(subMessage);
			}
			else
			{
				sb.AppendLine(Resources.NetLicenzii);
			}

			return sb.ToString();
		}
	}


}
