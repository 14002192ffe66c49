/*
 * Covers the Core MVC model-to-view events, EventMgr, TimerHeap and a set of MU.Common helpers.
 * CoreTestModel raises a refresh whenever its value is set, and CoreTestView records each value
 * its bound handler receives. The timer tests move TimerHeap's clock forward with F_AddTime and
 * then call Tick; a Tick with no added time fires nothing that is not yet due. Being in the
 * "Engine" collection keeps these tests from running in parallel with the other tests in that
 * collection.
 */
using System;
using System.Collections.Generic;
using Core.MVC;
using Core.Timer;
using MU.Common;
using MU.Manager;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// Two values let a test raise Other on a model and check that a view bound only to Changed
	/// ignores it.
	/// </summary>
	public enum CoreTestEvent
	{
		Changed,
		Other
	}

	/// <summary>A model of the kind the game areas write: it refreshes its views on a change.</summary>
	public class CoreTestModel : Model
	{
		public int V_Value;

		public void F_SetValue(int value)
		{
			V_Value = value;
			// The value is the only argument of the refresh, and the view reads it back as
			// args[0].
			Refresh(CoreTestEvent.Changed, value);
		}
	}

	/// <summary>A view that shows the model's value, bound the way the game's views bind.</summary>
	public class CoreTestView : View
	{
		public List<int> m_Shown = new List<int>();

		public void F_Bind(Model model)
		{
			Init(model);
			// Only Changed is bound, so refreshes under any other enum value do not reach
			// OnChanged.
			BindModel(CoreTestEvent.Changed, OnChanged);
		}

		private void OnChanged(params object[] args)
		{
			// The cast expects an int, so a Changed refresh that carries any other type throws
			// InvalidCastException here.
			m_Shown.Add((int)args[0]);
		}
	}

	[Collection("Engine")]
	public class CoreTests
	{
		[Fact]
		public void ModelRefreshReachesBoundViewUntilViewIsDestroyed()
		{
			CoreTestModel model = new CoreTestModel();
			GameObject go = new GameObject("CoreTestView");
			CoreTestView view = go.AddComponent<CoreTestView>();
			view.F_Bind(model);

			model.F_SetValue(7);
			// The Other refresh carrying 99 must not be recorded, which leaves only the 7.
			model.Refresh(CoreTestEvent.Other, 99);
			Assert.Equal(new List<int> { 7 }, view.m_Shown);

			UnityEngine.Object.Destroy(go);
			// Unity defers Destroy until the end of the frame, so the frame must run before the
			// view's handler is gone.
			EngineLoop.RunFrame();
			model.F_SetValue(8);
			Assert.Equal(new List<int> { 7 }, view.m_Shown);
			// The handler key is the model name with the enum's name appended, because string +
			// enum uses the enum's ToString.
			Assert.False(model.HasEventHandler(model.GetModelName() + CoreTestEvent.Changed));
		}

		[Fact]
		public void SameEnumOnTwoModelsDoesNotCross()
		{
			CoreTestModel a = new CoreTestModel();
			Model b = new Model();
			int calls = 0;
			a.AddEventHandlerEx(CoreTestEvent.Changed, args => calls++);
			// b raises the same enum value as the handler on a, yet the handler must not run until
			// a raises it.
			b.Refresh(CoreTestEvent.Changed, 1);
			Assert.Equal(0, calls);
			a.Refresh(CoreTestEvent.Changed, 1);
			Assert.Equal(1, calls);
		}

		[Fact]
		public void EventMgrHandlerThatThrowsDoesNotStopOthers()
		{
			List<string> got = new List<string>();
			Notifier.StandardDelegate bad = args => throw new InvalidOperationException("x");
			Notifier.StandardDelegate good = args => got.Add((string)args[0]);
			EventMgr.GetInstance().AddEventHandler("CoreTestEvt", bad);
			EventMgr.GetInstance().AddEventHandler("CoreTestEvt", good);
			// The good handler is added twice, yet "hello" is recorded once. A single Remove then
			// stops "again" from arriving, and the throwing handler does not stop the others.
			EventMgr.GetInstance().AddEventHandler("CoreTestEvt", good);
			EventMgr.GetInstance().RaiseEvent("CoreTestEvt", "hello");
			EventMgr.GetInstance().RemoveEventHandler("CoreTestEvt", bad);
			EventMgr.GetInstance().RemoveEventHandler("CoreTestEvt", good);
			EventMgr.GetInstance().RaiseEvent("CoreTestEvt", "again");
			Assert.Equal(new List<string> { "hello" }, got);
		}

		[Fact]
		public void TimersFireInDueOrderAndDeletedTimerDoesNot()
		{
			List<string> fired = new List<string>();
			uint late = TimerHeap.AddTimer(300, 0, () => fired.Add("300"));
			uint early = TimerHeap.AddTimer(100, 0, () => fired.Add("100"));
			uint deleted = TimerHeap.AddTimer(200, 0, () => fired.Add("200"));
			TimerHeap.AddTimer<int>(250, 0, n => fired.Add("arg" + n), 5);
			// The 200 ms timer is deleted before it is due. The other three fire by due time (100,
			// 250 with argument 5, 300), not in the order they were added.
			TimerHeap.DelTimer(deleted);

			TimerHeap.Tick();
			Assert.Empty(fired);
			TimerHeap.F_AddTime(1000);
			TimerHeap.Tick();
			Assert.Equal(new List<string> { "100", "arg5", "300" }, fired);
			// Timers with an interval of 0 fire once and are then gone.
			Assert.False(TimerHeap.F_HasTimer(late));
			Assert.False(TimerHeap.F_HasTimer(early));
		}

		[Fact]
		public void RepeatingTimerRunsEachIntervalUntilDeleted()
		{
			int count = 0;
			// A start of 0 with an interval of 1000: the 10 ms advance fires it once, a Tick with
			// no added time does not, and the 1000 ms advance fires it again.
			uint id = TimerHeap.AddTimer(0, 1000, () => count++);
			TimerHeap.F_AddTime(10);
			TimerHeap.Tick();
			Assert.Equal(1, count);
			TimerHeap.Tick();
			Assert.Equal(1, count);
			TimerHeap.F_AddTime(1000);
			TimerHeap.Tick();
			Assert.Equal(2, count);
			TimerHeap.DelTimer(id);
			// After DelTimer, even a 5000 ms advance fires nothing more.
			TimerHeap.F_AddTime(5000);
			TimerHeap.Tick();
			Assert.Equal(2, count);
		}

		[Fact]
		public void TimerCanDeleteItselfFromItsAction()
		{
			int count = 0;
			uint id = 0;
			// The lambda reads id only when it runs, which is after AddTimer has returned and id
			// is assigned, so it deletes the right timer. Only one run happens despite the 1000 ms
			// advance.
			id = TimerHeap.AddTimer(0, 100, () => { count++; TimerHeap.DelTimer(id); });
			TimerHeap.F_AddTime(10);
			TimerHeap.Tick();
			TimerHeap.F_AddTime(1000);
			TimerHeap.Tick();
			Assert.Equal(1, count);
		}
			[Fact]
		public void RoleRequestPairCarriesCounterAndKeyAndTheirCrc()
		{
			// The key comes from the server's value in ResCharacterInfosMessage.level.
			int key = MU.Common.Util.V_Aabbccd(77);
			long first = MU.Common.Util.V_en0(5, key);
			long next = MU.Common.Util.V_en0(6, key);
			// The high 32 bits are expected to hold 77, the value passed to V_Aabbccd, and the low
			// 32 bits the counter 5.
			Assert.Equal(77, (int)(first >> 32));
			Assert.Equal(5, (int)(first & 0xFFFFFFFF));
			Assert.NotEqual(first, next);
			// CRC-32 of the counter and key as big-endian ints (zlib.crc32(struct.pack('>ii', 5, 77))).
			Assert.Equal(-1515229900, MU.Common.Util.CalcCRC(5, key));
			Assert.Equal(0x6522DF69, MU.Common.Util.CalcCRC(0, 0));
			Assert.NotEqual(MU.Common.Util.CalcCRC(5, key), MU.Common.Util.CalcCRC(6, key));
		}

		[Fact]
		public void JobLimitFitsClassAndLaterStagesOnly()
		{
			// Per these cases, "0" and "" fit any job, "202" fits 203 but not 201 or 302, and
			// "1;3" fits 303.
			Assert.True(MU.Common.UtilJob.IsFitJob("0", 101));
			Assert.True(MU.Common.UtilJob.IsFitJob("", 301));
			Assert.True(MU.Common.UtilJob.IsFitJob("202", 203));
			Assert.False(MU.Common.UtilJob.IsFitJob("202", 201));
			Assert.False(MU.Common.UtilJob.IsFitJob("202", 302));
			Assert.True(MU.Common.UtilJob.IsFitJob("1;3", 303));
			Assert.True(MU.Common.UtilJob.F_JudgeCurJobProfession("#205", 201));
			Assert.Equal(MU.Define.EM_JobSystemType.BowmenSystem, MU.Common.UtilJob.F_GetBaseJob(302));
			Assert.Equal(201, MU.Common.UtilJob.F_GetBaseJobId(203));
		}

		[Fact]
		public void VersionsCompareByNumberPerPart()
		{
			// Parts are compared as numbers, so 10 beats 9 where a string compare would not. "1.2"
			// equals "1.2.0", but "1.2.1" does not equal "1.2".
			Assert.True(MU.Common.ExtensionUtil.CompareVer("1.10", "1.9") > 0);
			Assert.True("3.29".CompareVer("3.30") < 0);
			Assert.True(MU.Common.ExtensionUtil.IsEqualsVer("1.2", "1.2.0"));
			Assert.False("1.2.1".IsEqualsVer("1.2"));
		}

		[Fact]
		public void ZlibBytesComeBackFromEitherDecompression()
		{
			byte[] data = System.Text.Encoding.UTF8.GetBytes("q_item\t3001\tHorse Fodder\nq_item\t3003\tMount Skill Book\n");
			byte[] packed = UtilCompress.CompressInZlib(data);
			Assert.Equal(data, UtilCompress.DecompressFromZlib(packed));
			// Both decompressors must give back the exact bytes that CompressInZlib was given.
			Assert.Equal(data, UtilCompress.ICDecompressFromZlib(packed));
		}

		[Fact]
		public void ChineseNumeralsAndDurations()
		{
			Assert.Equal("十二", MU.Common.Util.F_Num2CNString(12));
			// 105 takes 零 for the missing tens digit, and 20000 is written with 万.
			Assert.Equal("一百零五", MU.Common.Util.F_Num2CNString(105));
			Assert.Equal("二万", MU.Common.Util.F_Num2CNString(20000));
			// 3665 seconds is 3600 + 60 + 5, which gives one hour, one minute and five seconds.
			Assert.Equal("01:01:05", MU.Common.Util.F_Time2TimeString(3665));
			Assert.Equal("S3", MU.Common.Util.F_GetPlayerRealName("S3"));
			// The text after the dot is returned, and a name with no dot comes back unchanged.
			Assert.Equal("Knight", MU.Common.Util.F_GetPlayerRealName("S3.Knight"));
			// Two ASCII letters plus two CJK characters counted as 2 each: 2 + 2 × 2 = 6.
			Assert.Equal(6, MU.Common.Util.GetNameLength("ab\u7532\u4e59"));
		}
	}
}
