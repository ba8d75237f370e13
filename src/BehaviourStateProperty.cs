/*
 * Base that holds the Behaviour component its subclasses act on.
 */
using System;
using UnityEngine;

namespace Bowser.Interactables.States
{
	[Serializable]
	public abstract class BehaviourStateProperty : StateProperty
	{
		public Behaviour behaviour;
	}
}
