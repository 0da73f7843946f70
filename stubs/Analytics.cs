// Stand-in for the analytics SDK's classes that GA_User calls (GA, GA_ServerFieldTypes, GA_Submit,
// GA_Queue): items are kept in a queue a caller can read; nothing is sent anywhere.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

public static class GA
{
	public static void LogWarning(string message) => UnityEngine.Debug.LogWarning(message);
}

public static class GA_ServerFieldTypes
{
	public enum FieldType
	{
		Gender, Birth_year, Friend_Count, Ios_id, Android_id, Platform, Device, Os, OsVersion, Sdk,
		InstallPublisher, InstallSite, InstallCampaign, InstallAdgroup, InstallAd, InstallKeyword
	}

	/// <summary>Each field's name on the server: lower case with underscores, as birth_year or os_version.</summary>
	public static readonly Dictionary<FieldType, string> Fields = System.Enum.GetValues<FieldType>()
		.ToDictionary(f => f, f => Regex.Replace(f.ToString(), "(?<=[a-z])(?=[A-Z])", "_").ToLowerInvariant());
}

public static class GA_Submit
{
	public enum CategoryType { GA_User }
}

public static class GA_Queue
{
	public static readonly Queue<(Hashtable parameters, GA_Submit.CategoryType type, bool stack)> Items = new Queue<(Hashtable, GA_Submit.CategoryType, bool)>();

	public static void AddItem(Hashtable parameters, GA_Submit.CategoryType type, bool stack) => Items.Enqueue((parameters, type, stack));
}
