/*
 * Base for the material animations. Start turns propertyName into the shader id that subclasses
 * pass to the animator, so Apply relies on Start having run first.
 */
using System;
using Fidelity.Easing;
using InspectorToolkit;
using UnityEngine;

namespace Bowser.Interactables.States
{
	[Serializable]
	[StatePropertyColor(1f, 0.6f, 0.6f)]
	public abstract class AnimateMaterialPropertyStateProperty : AnimateStateProperty
	{
		public string propertyName;

		protected int propertyId;

		public override void Start()
		{
			base.Start();

			propertyId = Shader.PropertyToID(propertyName);
		}
	}
}
