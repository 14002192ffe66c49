/*
 * Feeds one soul snapshot, a batch add, a swallow removal and an embed change through Deliver in
 * that order, each step checking the model state the step before left. Deliver writes each message
 * to bytes and reads them into the pool's own instance, so handlers see a decoded copy, not the
 * object the test built.
 */
using System.Collections.Generic;
using Core.Net.Sockets;
using MU.Data.Net;
using MU.Define;
using MU.Scence.Battle;
using Xunit;

// The soul gather replies go through the message pool the way the socket delivers them (id →
// registered class → read bytes → handler) into SoulGatherMgr's model.
[Collection("socket")]
public class SoulGatherTests
{
	private static void Deliver(Message sent)
	{
		SoulGatherMgr.F_GetInstance();
		Message got = MessagePool.GetInstance().F_GetMessage(sent.getId());
		Assert.NotNull(got);
		Assert.True(got.read(sent.write()));
		MessagePool.GetInstance().F_SendHandler(sent.getId(), got);
	}

	private static SoulAttributeInfo Soul(long id, int pos = 0)
	{
		// Model ids follow the soul id, e.g. id 3 gives 5003.
		return new SoulAttributeInfo { id = id, position = pos, modelId = 5000 + (int)id };
	}

	[Fact]
	public void SoulRepliesFillAndEmptyTheBag()
	{
		var all = new ResAllSoulAttributeInfoMessage { soulStone = 30, soulExp = 7 };
		all.enabledHoles.Add(1);
		all.embedInfos.Add(Soul(1, 1));
		all.packInfos.Add(Soul(2));
		all.packInfos.Add(Soul(3));
		Deliver(all);

		var model = SoulGatherMgr.F_GetInstance().v_model;
		Assert.Equal(2, model.V_PackInfos.Count);
		// Embedded souls are looked up by hole position: Soul(1, 1) sits at hole 1.
		Assert.Equal(1L, model.V_EmbedInfos[1].id);
		Assert.Equal(30, model.V_SoulStone);
		// Free bag slots after the snapshot; adding two souls must lower it by exactly 2.
		int left = model.GetLeftBagNum();

		var batch = new ResBatchSoulAttributeAddedMessage();
		batch.infos.Add(Soul(4));
		batch.infos.Add(Soul(5));
		Deliver(batch);
		Assert.Equal(left - 2, model.GetLeftBagNum());

		var swallowed = new List<object[]>();
		model.AddEventHandlerEx(EM_SoulGatherEvent.UpdateSoulUpGradeInf, args => swallowed.Add(args));
		var removed = new ResSoulAttributeRemovedMessage { isSwallowRemove = true };
		removed.soulAtrributeIds.AddRange(new long[] { 2, 4, 5 });
		Deliver(removed);
		// Removing 2, 4 and 5 from 2, 3, 4, 5 leaves only 3, and the swallow flag raises a single
		// upgrade event for the whole batch.
		Assert.Equal(new[] { 3L }, model.V_PackInfos.Keys);
		Assert.Single(swallowed);

		// Id 0 empties the hole.
		Deliver(new ResEmbedSoulAttributeChangedMessage { position = 1, soulAttributeId = 0 });
		Assert.Empty(model.V_EmbedInfos);
	}
}
