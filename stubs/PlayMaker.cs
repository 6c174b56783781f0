// Stand-in for PlayMaker (HutongGames.PlayMaker), plain: the state machine host is not rebuilt,
// only the action base, the variables and the attributes the game's actions use.
using System;
using UnityEngine;

namespace HutongGames.PlayMaker
{
	public abstract class FsmStateAction
	{
		public bool Finished { get; private set; }
		public virtual void Reset() { }
		public virtual void OnEnter() { }
		public void Finish() { Finished = true; }
	}

	public class FsmFloat
	{
		public float Value;
		public static implicit operator FsmFloat(float value) { return new FsmFloat { Value = value }; }
	}

	public class FsmVector3
	{
		public Vector3 Value;
		public static implicit operator FsmVector3(Vector3 value) { return new FsmVector3 { Value = value }; }
	}

	public enum ActionCategory { Math }
	public enum UIHint { Variable }

	public class ActionCategoryAttribute : Attribute
	{
		public ActionCategoryAttribute(ActionCategory category) { }
	}
	public class TooltipAttribute : Attribute
	{
		public TooltipAttribute(string text) { }
	}
	public class RequiredFieldAttribute : Attribute { }
	public class UIHintAttribute : Attribute
	{
		public UIHintAttribute(UIHint hint) { }
	}
}
