// Stand-in for the outside library Xheo.Licensing (licence provider and licence used by MainLayoutEdu
// and ShowSettings). It always answers a trial licence and registration always refuses.
using System;
using System.ComponentModel;

namespace Xheo.Licensing
{
	/// <summary>
	/// Licence provider that always answers a trial (unpaid) licence.
	/// </summary>
	public class ExtendedLicenseProvider : LicenseProvider
	{
		private const string TrialSerialNumber = "TRIAL";

		/// <summary>
		/// Answers a new trial licence, whatever the type, instance or context.
		/// </summary>
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
		{
			return new ExtendedLicense(true, "", "", TrialSerialNumber);
		}
	}

	/// <summary>
	/// A licence: trial or not, with the registered user, organization and serial number.
	/// Only a direct constructor call (as a test makes) can give a non-trial licence.
	/// </summary>
	public class ExtendedLicense : License
	{
		private readonly bool _isTrial;
		private readonly string _user;
		private readonly string _organization;
		private readonly string _serialNumber;

		/// <summary>
		/// Makes a licence with the given state.
		/// </summary>
		public ExtendedLicense(bool isTrial, string user, string organization, string serialNumber)
		{
			_isTrial = isTrial;
			_user = user;
			_organization = organization;
			_serialNumber = serialNumber;
		}

		/// <summary>True for a trial (unpaid) licence.</summary>
		public bool IsTrial
		{
			get { return _isTrial; }
		}

		/// <summary>The registered user's name (empty for a trial).</summary>
		public string User
		{
			get { return _user; }
		}

		/// <summary>The registered organization (empty for a trial).</summary>
		public string Organization
		{
			get { return _organization; }
		}

		/// <summary>The serial number text.</summary>
		public string SerialNumber
		{
			get { return _serialNumber; }
		}

		/// <summary>The licence key: the serial number text.</summary>
		public override string LicenseKey
		{
			get { return _serialNumber; }
		}

		/// <summary>
		/// Registration always refuses: shows nothing, changes nothing, returns false.
		/// </summary>
		public bool ShowRegistrationForm()
		{
			return false;
		}

		/// <summary>
		/// Releases the licence (holds nothing to release).
		/// </summary>
		public override void Dispose()
		{
		}
	}
}
