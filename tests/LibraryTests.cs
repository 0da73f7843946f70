/*
 * Checks two library helpers with no scene loaded. One is the analytics NewUser call, which queues
 * a GA_User item holding only the fields it was given, or only warns when it was given none. The
 * other is the MD5 wrapper's hex output.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using Xunit;

// The engine and the scripts keep static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LibraryTests
{
	/// <summary>
	/// Keys are sorted so the comparison does not depend on the Hashtable's order.
	/// </summary>
	static string Fields(Hashtable user) => string.Join(",", user.Keys.Cast<string>().OrderBy(k => k).Select(k => $"{k}={user[k]}"));

	[Fact]
	public void NewUserQueuesOnlyTheGivenFields()
	{
		// The queue is static, so each test empties it first.
		GA_Queue.Items.Clear();
		new GA_User().NewUser(GA_User.Gender.Male, 1990, 0);
		new GA_User().NewUser(GA_User.Gender.Female, null, null, null, "android", null, null, null, "10", null);
		// Gender Unknown and birth year 0 are left out, as the expected fields show.
		new GA_User().NewUser(GA_User.Gender.Unknown, 0, 3, "ios", null, "web", null, null, null, null, null, null, null, null, null, "key");

		Assert.All(GA_Queue.Items, item => Assert.Equal(GA_Submit.CategoryType.GA_User, item.type));
		Assert.Equal(new[]
		{
			"birth_year=1990,friend_count=0,gender=M",
			"android_id=android,gender=F,os_version=10",
			"friend_count=3,install_keyword=key,ios_id=ios,platform=web",
		}, GA_Queue.Items.Select(item => Fields(item.parameters)));
	}

	[Fact]
	public void NewUserWithNothingGivenOnlyWarns()
	{
		GA_Queue.Items.Clear();
		var output = new StringWriter();
		Console.SetOut(output);
		new GA_User().NewUser(GA_User.Gender.Unknown, 0, null);

		Assert.Empty(GA_Queue.Items);
		Assert.Contains("warning: GA: No data to send with NewUser event", output.ToString());
	}

	[Fact]
	public void Md5SumIsLowercaseHex()
	{
		// These are the standard MD5 digests of "abc" and of the empty input.
		Assert.Equal("900150983cd24fb0d6963f7d28e17f72", MD5Wrapper.Md5Sum("abc"));
		Assert.Equal("d41d8cd98f00b204e9800998ecf8427e", MD5Wrapper.Md5Sum(""));
	}
}
