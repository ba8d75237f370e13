namespace Bowser.Interactables.States
{
	public partial class SelectableAnimator
	{
		/// <summary>
		/// Lets shaderProperties hold the material animations of every value type under one id each.
		/// </summary>
		private interface IMaterialPropertyAnimation
		{
		}
	}
}
