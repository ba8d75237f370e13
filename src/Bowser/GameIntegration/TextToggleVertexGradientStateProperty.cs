/*
 * Turns the TextMeshPro vertex gradient on or off on apply, with no animation. It plugs into the
 * same state property menu from the game integration namespace.
 */
using System;
using TMPro;
using UnityEngine;

namespace Bowser.GameIntegration
{
	[Serializable]
	[Bowser.Interactables.States.StatePropertyMenu("Text/Toggle Vertex Gradient")]
	public class TextToggleVertexGradientStateProperty : Bowser.Interactables.States.StateProperty
	{
		public TMP_Text text;
		public bool isActive;

		public override void Apply(bool initial = false)
		{
			text.enableVertexGradient = isActive;
		}
	}
}
