using System.IO;
using MU.Data.Net;
using Xunit;

public class BeanTests
{
	// The role list the server sends after login (100101): nested beans inside a bean list.
	[Fact]
	public void RoleListRoundTripsThroughItsOwnWritingAndReading()
	{
		var sent = new ResCharacterInfosMessage { level = 3, zone = "s1", uid = "u-7" };
		var role = new CharacterInfo { playerId = 1L << 40, name = "勇者", level = 12, sex = 1, job = 2, showFashion = true };
		role.equips.Add(new EquipInfo());
		sent.characters.Add(role);

		var got = new ResCharacterInfosMessage();
		Assert.True(got.read(sent.write()));

		Assert.Equal(100101, got.getId());
		Assert.Equal("u-7", got.uid);
		Assert.Equal(3, got.level);
		var r = Assert.Single(got.characters);
		Assert.Equal(1L << 40, r.playerId);
		Assert.Equal("勇者", r.name);
		Assert.Equal(12, r.level);
		Assert.Equal(2, r.job);
		Assert.True(r.showFashion);
		Assert.Single(r.equips);
	}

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
