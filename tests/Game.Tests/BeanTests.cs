/*
 * Checks that reading a ResCharacterInfosMessage body cut two bytes short throws
 * EndOfStreamException instead of returning a partly read message.
 */
using System.IO;
using MU.Data.Net;
using Xunit;

public class BeanTests
{
	[Fact]
	public void BodyCutShortFailsAsTheReaderReportsIt()
	{
		var sent = new ResCharacterInfosMessage { level = 3, zone = "s1", uid = "u-7" };
		sent.characters.Add(new CharacterInfo { name = "a" });
		byte[] body = sent.write();
		byte[] cut = new byte[body.Length - 2];
		System.Array.Copy(body, cut, cut.Length);

		Assert.Throws<EndOfStreamException>(() => new ResCharacterInfosMessage().read(cut));
	}
}
