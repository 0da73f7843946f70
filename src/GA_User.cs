/*
 * Builds a table of a user's profile, device and install-source values and hands it to the event
 * queue as a user-category item. The three public NewUser overloads all forward to the private
 * CreateNewUser and pass null for the parameters they do not take, so only the values actually
 * supplied become fields. Each key is a server field name looked up in GA_ServerFieldTypes.Fields
 * by field type. If no field survives this filtering, a warning is logged and nothing is queued.
 */
using System.Collections;

//Used to describe a user. All the values are optional. Do not set values that are not already defined, and leave them as null.

public class GA_User
{
	/// <summary>
	/// Unknown adds no gender field; Male and Female are stored as the characters 'M' and 'F', not
	/// as strings.
	/// </summary>
	public enum Gender
	{
		Unknown = 0,
		Male	= 1,
		Female	= 2
	}
	
	public GA_User()
	{
	}
	
	public void NewUser(Gender gender, int? birth_year, int? friend_count)
	{
		// Sends only gender, birth year and friend count; every device and install value is null
		// and is therefore skipped.
		CreateNewUser(gender, birth_year, friend_count, null, null, null, null, null, null, null, null, null, null, null, null, null);
	}
	
	public void NewUser(Gender gender, int? birth_year, int? friend_count, string ios_id, string android_id, string platform, string device, string os, string osVersion, string sdk)
	{
		CreateNewUser(gender, birth_year, friend_count, ios_id, android_id, platform, device, os, osVersion, sdk, null, null, null, null, null, null);
	}
		
	public void NewUser(Gender gender, int? birth_year, int? friend_count, string ios_id, string android_id, string platform, string device, string os, string osVersion, string sdk, string installPublisher, string installSite, string installCampaign, string installAdgroup, string installAd, string installKeyword)
	{
		CreateNewUser(gender, birth_year, friend_count, ios_id, android_id, platform, device, os, osVersion, sdk, installPublisher, installSite, installCampaign, installAdgroup, installAd, installKeyword);
	}
	
	#region private methods
	
	private void CreateNewUser(Gender gender, int? birth_year, int? friend_count, string ios_id, string android_id, string platform, string device, string os, string osVersion, string sdk, string installPublisher, string installSite, string installCampaign, string installAdgroup, string installAd, string installKeyword)
	{
		// Holds only the fields that were supplied, keyed by the server field name for each field
		// type.
		Hashtable UserDict = new Hashtable();
		
		// Gender.Unknown matches neither branch, so the table gets no gender entry.
		if (gender == Gender.Male)
			UserDict.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Gender], 'M');
		else if (gender == Gender.Female)
			UserDict.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Gender], 'F');
		
		// A null or zero year leaves the field out; a year of 1990 is stored as the text "1990".
		if (birth_year.HasValue && birth_year.Value != 0) //birth_year must have a value. 0 = invalid
			UserDict.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Birth_year], birth_year.ToString());
		
		// Unlike birth year, a friend count of 0 is still sent, as "0".
		if (friend_count.HasValue)
			UserDict.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Friend_Count], friend_count.ToString());		
		
		// Each string field from here on is added only when it is not null, so an empty string is
		// still sent.
		if (ios_id != null)
			UserDict.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Ios_id], ios_id);
		
		if (android_id != null)
			UserDict.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Android_id], android_id);
		
		if (platform != null)
			UserDict.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Platform], platform);
		
		if (device != null)
			UserDict.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Device], device);
		
		if (os != null)
			UserDict.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Os], os);
		
		if (osVersion != null)
			UserDict.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.OsVersion], osVersion);
		
		if (sdk != null)
			UserDict.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Sdk], sdk);
		
		if (installPublisher != null)
			UserDict.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.InstallPublisher], installPublisher);
		
		if (installSite != null)
			UserDict.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.InstallSite], installSite);
		
		if (installCampaign != null)
			UserDict.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.InstallCampaign], installCampaign);
		
		if (installAdgroup != null)
			UserDict.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.InstallAdgroup], installAdgroup);
		
		if (installAd != null)
			UserDict.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.InstallAd], installAd);
		
		if (installKeyword != null)
			UserDict.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.InstallKeyword], installKeyword);

	
		// For example, NewUser(Gender.Unknown, null, null) leaves the table empty, so the method
		// logs the warning and returns before queuing.
		if (UserDict.Count == 0)
		{
			GA.LogWarning("GA: No data to send with NewUser event; event will not be added to queue");
			return;
		}
		
		//Send data to server
		GA_Queue.AddItem(UserDict, GA_Submit.CategoryType.GA_User, false);
	}
	#endregion
}
