using System;
using System.Collections.Generic;
using Core.MVC;
using Core.Timer;
using MU.Manager;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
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
			BindModel(CoreTestEvent.Changed, OnChanged);
		}

		private void OnChanged(params object[] args)
		{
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
			model.Refresh(CoreTestEvent.Other, 99);
			Assert.Equal(new List<int> { 7 }, view.m_Shown);

			UnityEngine.Object.Destroy(go);
			EngineLoop.RunFrame();
			model.F_SetValue(8);
			Assert.Equal(new List<int> { 7 }, view.m_Shown);
			Assert.False(model.HasEventHandler(model.GetModelName() + CoreTestEvent.Changed));
		}

		[Fact]
		public void SameEnumOnTwoModelsDoesNotCross()
		{
			CoreTestModel a = new CoreTestModel();
			Model b = new Model();
			int calls = 0;
			a.AddEventHandlerEx(CoreTestEvent.Changed, args => calls++);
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
			TimerHeap.DelTimer(deleted);

			TimerHeap.Tick();
			Assert.Empty(fired);
			TimerHeap.F_AddTime(1000);
			TimerHeap.Tick();
			Assert.Equal(new List<string> { "100", "arg5", "300" }, fired);
			Assert.False(TimerHeap.F_HasTimer(late));
			Assert.False(TimerHeap.F_HasTimer(early));
		}

		[Fact]
		public void RepeatingTimerRunsEachIntervalUntilDeleted()
		{
			int count = 0;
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
			TimerHeap.F_AddTime(5000);
			TimerHeap.Tick();
			Assert.Equal(2, count);
		}

		[Fact]
		public void TimerCanDeleteItselfFromItsAction()
		{
			int count = 0;
			uint id = 0;
			id = TimerHeap.AddTimer(0, 100, () => { count++; TimerHeap.DelTimer(id); });
			TimerHeap.F_AddTime(10);
			TimerHeap.Tick();
			TimerHeap.F_AddTime(1000);
			TimerHeap.Tick();
			Assert.Equal(1, count);
		}
	}
}
