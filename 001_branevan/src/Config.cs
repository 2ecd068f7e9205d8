/*
 * Exposes the application's appSettings entries as static read-only properties, so every value is
 * read fresh from configuration on each access and nothing is cached. Most properties give back
 * the raw string, and the others turn it into a bool, number, DayOfWeek, list or CultureInfo with
 * their own defaults when the key is absent or unparseable. The culture label properties choose
 * display text by comparing the culture setting against a few fixed culture names. Connection
 * properties prepend a shared base string to a per-database fragment.
 */
#region Using Directives
using System;
using System.Collections;
using System.Configuration;
using System.Globalization;
#endregion
namespace branevan
{
	public class Config
	{
		#region #Culture 

		/// <summary>
		/// Falls back to "en-US" only when the key is absent, so an empty value is returned as an
		/// empty string.
		/// </summary>
		public static string CultureID
		{
			get
			{
				string cultureID = ConfigurationManager.AppSettings["branevan.Culture"];
				if (cultureID == null) cultureID = "en-US";
				return cultureID;
			}
		}

		public static DayOfWeek FirstDayOfWeek
		{
			get
			{
				string day = ConfigurationManager.AppSettings["branevan.Culture.FirstDayOfWeek"];
				if (day == null) day = "Sunday";
				DayOfWeek dayOfWeek = DayOfWeek.Sunday;
				// Matching is case-sensitive, so "monday", an unknown name or an absent key all
				// leave the Sunday default.
				switch (day)
				{
					case "Monday":
						dayOfWeek = DayOfWeek.Monday;
						break;
					case "Tuesday":
						dayOfWeek = DayOfWeek.Tuesday;
						break;
					case "Wednesday":
						dayOfWeek = DayOfWeek.Wednesday;
						break;
					case "Thursday":
						dayOfWeek = DayOfWeek.Thursday;
						break;
					case "Friday":
						dayOfWeek = DayOfWeek.Friday;
						break;
					case "Saturday":
						dayOfWeek = DayOfWeek.Saturday;
						break;
				}
				return dayOfWeek;
			}
		}

		public static string OrganizationLabelDisplay
		{
			get
			{
				// Reads the raw setting rather than CultureID, so with no key configured the
				// comparison fails and the non-US label is returned; the other label properties
				// below behave the same way.
				string cultureID = ConfigurationManager.AppSettings["branevan.Culture"];
				if (cultureID == "en-US")
					return "Organization";
				else
					return "Organisation";
			}
		}

		public static string MessageLabelDisplay
		{
			get
			{
				string cultureID = ConfigurationManager.AppSettings["branevan.Culture"];
				if (cultureID == "en-US")
					return "Message";
				else
					return "Note";
			}
		}

		public static string PhoneHomeLabelDisplay
		{
			get
			{
				string cultureID = ConfigurationManager.AppSettings["branevan.Culture"];
				if (cultureID == "en-US")
					return "Phone Home";
				else
					return "Home";
			}
		}

		public static string PhoneWorkLabelDisplay
		{
			get
			{
				string cultureID = ConfigurationManager.AppSettings["branevan.Culture"];
				if (cultureID == "en-US")
					return "Phone Work";
				else
					return "Work";
			}
		}

		public static string PhoneFaxLabelDisplay
		{
			get
			{
				string cultureID = ConfigurationManager.AppSettings["branevan.Culture"];
				if (cultureID == "en-US")
					return "Phone Fax";
				else
					return "Fax";
			}
		}

		public static string PhoneMobileLabelDisplay
		{
			get
			{
				string cultureID = ConfigurationManager.AppSettings["branevan.Culture"];
				// Only these two cultures get "Mobile"; every other value, including en-US and an
				// absent key, gets "CellPhone".
				if (cultureID == "en-GB" || cultureID == "en-IE")
					return "Mobile";
				else
					return "CellPhone";
			}
		}

		public static string CityLabelDisplay
		{
			get
			{
				string cultureID = ConfigurationManager.AppSettings["branevan.Culture"];
				if (cultureID == "en-US")
					return "City";	
				else
					return "City/Town";	
			}
		}

		public static string StateLabelDisplay
		{
			get
			{
				string cultureID = ConfigurationManager.AppSettings["branevan.Culture"];
				// A null culture value falls through to the default branch.
				switch (cultureID)
				{
					case "en-US":
						return "State";
					case "en-IE":
						return "County";
					case "en-GB":
						return "County";
					default:
						return "State/Province";
				}
			}
		}

		public static string ZipLabelDisplay
		{
			get
			{
				string cultureID = ConfigurationManager.AppSettings["branevan.Culture"];
				if (cultureID == "en-US")
					return "Zip Code";
				else
					return "Postal Code";
			}
		}

		public static string EINLabelDisplay
		{
			get
			{
				string cultureID = ConfigurationManager.AppSettings["branevan.Culture"];
				if (cultureID == "en-US")
					return "EIN";
				else
					return "Company Registration No";
			}
		}

		public static bool InDebugMode
		{
			// Lowercases before comparing, so "On" and "ON" both count; any other value or an
			// absent key means false.
			get { return ((ConfigurationManager.AppSettings["branevan.Debug"] != null) && (ConfigurationManager.AppSettings["branevan.Debug"].ToLower() == "on")); }
		}

		public static bool AttachmentCheckList
		{
			get { return ((ConfigurationManager.AppSettings[ "branevan.AttachmentCheckList" ] != null) && (ConfigurationManager.AppSettings[ "branevan.AttachmentCheckList" ].ToLower() == "true")); }
		}

		public static bool AttachmentFolder
		{
            get { return ((ConfigurationManager.AppSettings[ "branevan.AttachmentFolder" ] != null) && (ConfigurationManager.AppSettings[ "branevan.AttachmentFolder" ].ToLower() == "true")); }
		}

		public static bool PrivateAttachment
		{
			get { return ((ConfigurationManager.AppSettings[ "branevan.Attachment.Private" ] != null) && (ConfigurationManager.AppSettings[ "branevan.Attachment.Private" ].ToLower() == "true")); }
		}

		public static bool PrivateMessage
		{
			get { return ((ConfigurationManager.AppSettings[ "branevan.Message.Private" ] != null) && (ConfigurationManager.AppSettings[ "branevan.Message.Private" ].ToLower() == "true")); }
		}

		public static CultureInfo CultureInfo
		{
			get
			{
				// Builds a new CultureInfo on every access, so changes made to it below affect
				// only the instance returned to this caller.
				CultureInfo ci = new CultureInfo(CultureID);
				TextInfo ti = ci.TextInfo;
				Console.WriteLine(ti.ToString());
				Console.WriteLine(ci.NativeName);
				// When IndexOf equals LastIndexOf there is exactly one "M", or none (both -1, in
				// which case Replace changes nothing); e.g. "M/d/yyyy" becomes "MM/d/yyyy" here
				// and "MM/dd/yyyy" after the day step.
				if (ci.DateTimeFormat.ShortDatePattern.IndexOf("M") == ci.DateTimeFormat.ShortDatePattern.LastIndexOf("M"))
				{
					ci.DateTimeFormat.ShortDatePattern = ci.DateTimeFormat.ShortDatePattern.Replace("M", "MM");
				}
				if (ci.DateTimeFormat.ShortDatePattern.IndexOf("d") == ci.DateTimeFormat.ShortDatePattern.LastIndexOf("d"))
				{
					ci.DateTimeFormat.ShortDatePattern = ci.DateTimeFormat.ShortDatePattern.Replace("d", "dd");
				}
				// Forces two currency decimal places whatever the culture itself specifies.
				ci.NumberFormat.CurrencyDecimalDigits = 2;
				return ci;
			}
		}
		#endregion

		#region #System 

		public static string SystemName
		{
			get { return ConfigurationManager.AppSettings["branevan.SystemName"]; }
		}
		public static string SystemEmail
		{
			get { return ConfigurationManager.AppSettings["branevan.SystemEmail"]; }
		}
		public static string SupportEmail
		{
			get { return ConfigurationManager.AppSettings["branevan.SupportEmail"]; }
		}
		public static string SystemType
		{
			get { return ConfigurationManager.AppSettings["branevan.SystemType"]; }
		}
		public static string SystemTypeName
		{
			get { return ConfigurationManager.AppSettings["branevan.SystemTypeName"]; }
		}
		public static string SessionState
		{
			get { return ConfigurationManager.AppSettings["branevan.SessionState"]; }
		}
		public static string TermsAndConditionsUrl
		{
			get { return ConfigurationManager.AppSettings["branevan.TermsAndConditions"]; }
		}
		public static bool TermsAndConditionsVisible
		{
			// True only for a non-null, non-empty URL, so an empty entry hides the link just as an
			// absent one does.
			get { return TermsAndConditionsUrl != null && TermsAndConditionsUrl.Length > 0 ? true : false; }
		}
		public static string RegistrationUrl
		{
			get { return ConfigurationManager.AppSettings["branevan.Registration"]; }
		}
		public static string PasswordReissueUrl
		{
			get { return ConfigurationManager.AppSettings["branevan.Password.ForgotPassword"]; }
		}
		public static bool PasswordReissueVisible
		{
			get { return PasswordReissueUrl != null && PasswordReissueUrl.Length > 0 ? true : false; }
		}
		public static bool RegistrationVisible
		{
			get { return RegistrationUrl != null && RegistrationUrl.Length > 0 ? true : false; }
		}
		public static bool ErrorLog
		{
			get
			{
				try
				{
					// Convert.ToBoolean gives false for a null string and parses "true"/"false" in
					// any case; other text throws and is turned into false below.
					return Convert.ToBoolean(ConfigurationManager.AppSettings[ "branevan.Error.Log"]);
				}
				catch
				{
					return false;
				}
			}
		}
		public static string ErrorPage
		{
			get { return ConfigurationManager.AppSettings[ "branevan.Error.Page"]; }
		}
		public static int PasswordLength
		{
			// An absent key converts to 0, but a non-numeric value throws to the caller because
			// there is no catch here.
			get { return Convert.ToInt32(ConfigurationManager.AppSettings[ "branevan.Password.Length"]); }
		}
		public static string PasswordFormat
		{
			get { return ConfigurationManager.AppSettings[ "branevan.Password.Format"]; }
		}
		public static int PasswordExpiryPeriod
		{
			get
			{
				try
				{
					// An absent key yields 0 through Convert.ToInt32(null); only unparseable or
					// out-of-range text reaches the catch.
					return Convert.ToInt32(ConfigurationManager.AppSettings[ "branevan.Password.ExpiryPeriod"]);
				}
				catch
				{
					return 0;
				}
			}
		}
		public static string DefaultSkin
		{
			get { return ConfigurationManager.AppSettings["branevan.DefaultSkin"]; }
		}
		#endregion

		#region #Connection 

		public static string ConnectionBase
		{
			get { return ConfigurationManager.AppSettings[ "branevan.Connection.Base"]; }
		}
		public static string GetConnectionString(string key)
		{
			// String concatenation treats null as empty, so a missing key returns just the base,
			// and a missing base returns just the fragment.
			return ConnectionBase + ConfigurationManager.AppSettings[key];
		}
		public static string ConnectionPublic
		{
			get { return GetConnectionString("branevan.Connection.Public"); }
		}
		public static string ConnectionSecurity
		{
			get { return GetConnectionString("branevan.Connection.Security"); }
		}
		public static string ConnectionWebRequestLog
		{
			get { return GetConnectionString("branevan.Connection.WebRequestLog"); }
		}
		#endregion

		#region #Workflow 

		public static ArrayList WorkflowAssemblies
		{
			get
			{
				ArrayList workflowList = new ArrayList();
				try 
				{
					// An absent key makes Split run on null, which throws; the empty catch then
					// leaves the list empty.
					string[] workflows = (ConfigurationManager.AppSettings["branevan.WorkflowAssemblies"]).Split(';');

					// Empty segments are kept, so "A;B;" yields three entries, the last one empty.
					foreach(string assembly in workflows)
						workflowList.Add(assembly);
				}
				catch {}

				return workflowList;
			}
		}
		#endregion

		#region #Cache 

		public static int CacheDuration
		{
			get
			{
				// An absent key and an empty value both give 60, but non-numeric text throws from
				// Convert.ToInt32.
				string cacheDurationString = ConfigurationManager.AppSettings["branevan.Cache.Duration"] != null ? ConfigurationManager.AppSettings["branevan.Cache.Duration"] : "60";
				return cacheDurationString.Length > 0 ? Convert.ToInt32(cacheDurationString) : 60;
			}
		}

		public static DateTime CacheExpiryDate
		{
			// Uses local time, e.g. with the default of 60 the expiry is one hour after the moment
			// of the call.
			get { return DateTime.Now.AddMinutes(CacheDuration); }
		}
		#endregion

		#region #Service 
		public static string ServiceConnectionString
		{
			// Never returns null; an absent key becomes an empty string.
			get { return ConfigurationManager.AppSettings["branevan.Service.ConnectionString"] == null ? "" : ConfigurationManager.AppSettings["branevan.Service.ConnectionString"]; }
		}
		#endregion

		#region #Message 

		public static bool ActivationMessage
		{
			get
			{
				try
				{
					return Convert.ToBoolean(ConfigurationManager.AppSettings[ "branevan.Activation.Message"]);
				}
				catch
				{
					return false;
				}
			}
		}
		#endregion

		#region #Attachment 

		public static int PDFColorImageResolution
		{
			get 
			{
				// Missing key means 72 dots per inch; int.Parse throws on empty or non-numeric
				// text since nothing catches it.
				int resolution = int.Parse(ConfigurationManager.AppSettings["branevan.PDF.ColorImageResolution"] != null ? ConfigurationManager.AppSettings["branevan.PDF.ColorImageResolution"] : "72");
				return resolution;
			}
		}
		public static ArrayList Extension
		{
			get
			{
				ArrayList extensionList = new ArrayList();

				try 
				{
					// Same split and empty-on-missing behaviour as WorkflowAssemblies.
					string[] extension = (ConfigurationManager.AppSettings[ "branevan.Extension"]).Split(';');

					foreach(string ext in extension)

						extensionList.Add(ext);
				}
				catch {}

				return extensionList;
			}
		}
		#endregion

		#region #PDF 

		public static short ActivePDFEngine
		{
			get
			{
				try
				{
					// An absent key converts to 0 without an exception; unparseable text also
					// returns 0 via the catch.
					return Convert.ToInt16(ConfigurationManager.AppSettings["ActivePDF.Engine"]);
				}
				catch
				{
					return 0;
				}
			}
		}

		public static string ActivePDFOutputDirectory
		{
			get { return ConfigurationManager.AppSettings["ActivePDF.OutputDir"] == null ? "results" : ConfigurationManager.AppSettings["ActivePDF.OutputDir"]; }
		}

		public static short ActivePDFTimeout
		{
			get
			{
				try
				{
					// An absent key returns 0, not 60; the 60 is reached only when the value
					// cannot be parsed as a short.
					return Convert.ToInt16(ConfigurationManager.AppSettings["ActivePDF.Timeout"]);
				}
				catch
				{
					return 60;
				}
			}
		}

		public static string DefaultPDFReport
		{
			get
			{
				try
				{
					return ConfigurationManager.AppSettings["branevan.DefaultPDFReport"];
				}
				catch
				{
					return null;
				}
			}
		}

		public static string DefaultRequestExcelTemplate
		{
			get
			{
				try
				{
					return ConfigurationManager.AppSettings["branevan.DefaultRequestExcelTemplate"];
				}
				catch
				{
					return null;
				}
			}
		}
		#endregion

		#region #Order 

		public static short ReviewRelatedOrdersPeriod
		{
			get
			{
				try
				{
					// A missing setting is a null value and takes the default of 2; a non-numeric
					// or out-of-range value falls to the catch and yields 0.
					System.Data.SqlTypes.SqlInt16 value = ConfigurationManager.AppSettings["branevan.ReviewRelatedOrdersPeriod"] == null ? System.Data.SqlTypes.SqlInt16.Null : (System.Data.SqlTypes.SqlInt16) Convert.ToInt16(ConfigurationManager.AppSettings["branevan.ReviewRelatedOrdersPeriod"]);
					// The default goes through SqlInt16 and then its string form "2", which
					// Convert.ToInt16 parses back to 2.
					System.Data.SqlTypes.SqlInt16 SqlDefault =  (System.Data.SqlTypes.SqlInt16) (Int16) 2;
					// A present value is parsed a second time here, giving the same short as the
					// first conversion.
					return (!value.IsNull ? Convert.ToInt16(ConfigurationManager.AppSettings["branevan.ReviewRelatedOrdersPeriod"]) : Convert.ToInt16(SqlDefault.ToString()));
				}
				catch
				{
					return 0;
				}
			}
		}
		#endregion

		#region #Support 

		public static string ClientEmail
		{
			get
			{
				// The fallback is used only when the key is absent; an empty configured value is
				// returned as-is.
				if (ConfigurationManager.AppSettings["branevan.ClientEmail"] != null)
					return ConfigurationManager.AppSettings["branevan.ClientEmail"];
				else
					return "support@helpdesk.example";
			}
		}
		public static string ClientNumber
		{
			get
			{
				// Same rule as ClientEmail: only an absent key triggers the fallback number.
				if (ConfigurationManager.AppSettings["branevan.ClientNumber"] != null)
					return ConfigurationManager.AppSettings["branevan.ClientNumber"];
				else
					return "555-010-0100";
			}
		}
		#endregion

		#region #Log 

		public static bool LoggingLog
		{
			get
			{
				// Unlike InDebugMode, this comparison is case-sensitive, so only the exact text
				// "On" enables it.
				if (ConfigurationManager.AppSettings["branevan.LoggingLog"] == "On")
					return true;
				else
					return false;
			}
		}
		#endregion
	}
}
