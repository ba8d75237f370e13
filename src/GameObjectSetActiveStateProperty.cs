/*
 * Activates or deactivates the assigned GameObject when applied, immediately and regardless of
 * initial.
 */
using System;
using UnityEngine;

namespace Bowser.Interactables.States
{
	[Serializable]
	[StatePropertyMenu("GameObject/Set Active")]
	public class GameObjectSetActiveStateProperty : StateProperty
	{
		public GameObject gameObject;
		public bool isActive;

		public override void Apply(bool initial = false)
		{
			gameObject.SetActive(isActive);
		}
	}
}
