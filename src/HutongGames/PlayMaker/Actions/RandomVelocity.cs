/*
 * On entering its state, picks a point near v2 jittered by up to scope on each axis, aims from v1
 * to that point, scales that direction to speed, stores it and finishes at once.
 */
using System;
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.Math)]
	[Tooltip("Sets a Float Variable to a random value between Min/Max.")]
	public class RandomVelocity : FsmStateAction
	{
		
		[RequiredField]
		public FsmVector3 v1;

		[RequiredField]
		public FsmVector3 v2;

		[RequiredField]
		public FsmFloat scope;

		[RequiredField]
		public FsmFloat speed;

		[RequiredField]
		[UIHint(UIHint.Variable)]
		public FsmVector3 storeResult;

		public override void Reset()
		{
			// Default jitter is ±1 per axis.
			scope = 1.0f;
			storeResult = null;
		}

		public override void OnEnter()
		{
			float randomX = v2.Value.x + UnityEngine.Random.Range(-scope.Value, scope.Value);
			float randomY = v2.Value.y + UnityEngine.Random.Range(-scope.Value, scope.Value);
			float randomZ = v2.Value.z + UnityEngine.Random.Range(-scope.Value, scope.Value);
			Vector3 inRandomVec3 = new Vector3(randomX - v1.Value.x, randomY - v1.Value.y, randomZ - v1.Value.z); 
			// Dividing by the magnitude gives a unit direction: with v1 at the origin and an
			// unjittered point (3,4,0), magnitude 5 gives (0.6,0.8,0), so speed 10 stores (6,8,0).
			Vector3 outRandomVec3 = new Vector3(inRandomVec3.x / inRandomVec3.magnitude, inRandomVec3.y / inRandomVec3.magnitude, inRandomVec3.z / inRandomVec3.magnitude);
			storeResult.Value = outRandomVec3 * speed.Value;
			Finish();
		}
	}
}
