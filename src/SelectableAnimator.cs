/*
 * Animates a target transform's local position, rotation and scale, and shader values on a target
 * renderer, by easing each one from its current value to a target over time. Each animated value
 * is a PropertyAnimation built around setter and getter delegates. Starting one adds it to the
 * properties set, and a single coroutine ticks every member of that set once per frame until none
 * is still animating, then stops itself. Shader values are written through a
 * MaterialPropertyBlock, so the shared material is not modified. The public Animate methods work
 * even before Awake, because each one runs setup on demand.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Fidelity.Easing;
using InspectorToolkit;
using UnityEngine;

namespace Bowser.Interactables.States
{
	[AddComponentMenu("Bowser/Selectables/Selectable Animator (Bowser)")]
	[HelpURL("https://wiki.example/Using-Interactables")]
	[DisallowMultipleComponent]
	public partial class SelectableAnimator : MonoBehaviour
	{
		[AutoFind]
		public Transform targetTransform;
		[AutoFind]
		public Renderer targetRenderer;

		/// <summary>
		/// Animations for the three transform channels, built once in SetupIfNeeded with delegates
		/// bound to targetTransform.
		/// </summary>
		[ShowInInspector]
		private Vector3PropertyAnimation position;
		[ShowInInspector]
		private Vector3PropertyAnimation rotation;
		[ShowInInspector]
		private Vector3PropertyAnimation scale;
		/// <summary>
		/// True while the last tick found at least one animation still running. AnimateProperty
		/// starts a new coroutine only when this is false.
		/// </summary>
		[ShowInInspector]
		private bool isAnimatingAnyProperty;

		/// <summary>
		/// A coroutine cannot start on an inactive GameObject, so while this is false every
		/// animation snaps instead.
		/// </summary>
		private bool CanRunCoroutine => gameObject.activeSelf && gameObject.activeInHierarchy;

		private bool isSetup;
		private MaterialPropertyBlock materialPropertyBlock;
		/// <summary>
		/// Frame of the last tick, so that a routine restarted within the same frame does not
		/// advance the animations twice.
		/// </summary>
		private int lastAnimationFrame;
		private Coroutine animationRoutine;
		private WaitForEndOfFrame waitForEndOfFrame;
		/// <summary>
		/// Animations currently being ticked. propertiesToRemove collects the finished ones during
		/// a pass, because a HashSet cannot be changed while it is being enumerated.
		/// </summary>
		private HashSet<IPropertyAnimation> properties;
		private HashSet<IPropertyAnimation> propertiesToRemove;
		/// <summary>
		/// One material animation per shader property id, created on first use and kept for the
		/// life of the component.
		/// </summary>
		private Dictionary<int, IMaterialPropertyAnimation> shaderProperties;

		private void Awake()
		{
			SetupIfNeeded();
		}

		/// <summary>
		/// Runs from Awake and from every public Animate method. Awake does not run until the
		/// GameObject is first active, and a state property may call in earlier. The isSetup flag
		/// makes repeat calls return at once.
		/// </summary>
		private void SetupIfNeeded()
		{
			if (isSetup) return;

			materialPropertyBlock = new MaterialPropertyBlock();

			position = new Vector3PropertyAnimation(SetPosition, GetPosition);

			rotation = new Vector3PropertyAnimation(SetRotation, GetRotation);

			scale = new Vector3PropertyAnimation(SetScale, GetScale);

			shaderProperties = new Dictionary<int, IMaterialPropertyAnimation>();
			waitForEndOfFrame = new WaitForEndOfFrame();

#pragma warning disable HAA0601
			properties = new HashSet<IPropertyAnimation>();
			propertiesToRemove = new HashSet<IPropertyAnimation>();
#pragma warning restore HAA0601

			isSetup = true;
		}

		/// <summary>
		/// Stopping every animation leaves each value where its last tick put it. Clearing the sets
		/// and the flag lets the next AnimateProperty call start a fresh routine.
		/// </summary>
		private void OnDisable()
		{
			CleanupRoutine();
			isAnimatingAnyProperty = false;

			foreach (IPropertyAnimation animation in properties)
			{
				animation.Stop();
			}

			properties.Clear();
			propertiesToRemove.Clear();
		}

		/// <summary>
		/// Any old routine is stopped first, so only one routine ticks at a time. StartCoroutine
		/// runs the routine up to its first yield at once, so the first tick can happen inside this
		/// call.
		/// </summary>
		private void StartAnimating()
		{
			CleanupRoutine();

			if (CanRunCoroutine)
			{
				animationRoutine = StartCoroutine(AnimationRoutine());
			}
			else
			{
				throw new Exception($"SelectableAnimator cannot run Coroutine, so animation won't take place. " +
									$"This should be handled - reaching this state is an error");
			}
		}

		/// <summary>
		/// Each pass ticks all animations at the same Time.time, drops the ones that finished, then
		/// waits for the end of the frame. The loop ends after a pass that leaves nothing
		/// animating.
		/// </summary>
		private IEnumerator AnimationRoutine()
		{
			do
			{
				if (lastAnimationFrame != Time.frameCount)
				{
					propertiesToRemove.Clear();
					isAnimatingAnyProperty = false;

					float now = Time.time;
					foreach (IPropertyAnimation animation in properties)
					{
						animation.Tick(now);
						if (animation.IsAnimating)
						{
							isAnimatingAnyProperty = true;
						}
						else
						{
							propertiesToRemove.Add(animation);
						}
					}

					foreach (IPropertyAnimation animation in propertiesToRemove)
					{
						properties.Remove(animation);
					}

					lastAnimationFrame = Time.frameCount;
				}

				yield return waitForEndOfFrame;
			} while (isAnimatingAnyProperty);

			// Clears the stored handle so a later StartAnimating has nothing stale to stop.
			CleanupRoutine();
		}

		private void CleanupRoutine()
		{
			if (animationRoutine != null)
			{
				StopCoroutine(animationRoutine);
				animationRoutine = null;
			}
		}

		/// <summary>
		/// Snaps to toValue when immediate is set, when the duration is about zero, or when no
		/// coroutine can run. Otherwise the current value from the getter becomes the start point.
		/// Start returns true only for an idle animation, which is then added to the set, and a
		/// routine is started if none is ticking. A running animation is retargeted in place and
		/// stays in the set from its first start. A target about equal to the current value stops
		/// the animation.
		/// </summary>
		private void AnimateProperty<T>(IPropertyAnimation<T> property, T toValue, float duration, EasingType easingType, AnimationCurve curve, bool immediate = false)
		{
			if (immediate || Mathf.Approximately(duration, 0f) || !CanRunCoroutine)
			{
				property.SetAndStop(toValue);
				return;
			}

			if (property.Start(Time.time, duration, property.GetValue(), toValue, easingType, curve))
			{
				properties.Add(property);

				if (!isAnimatingAnyProperty)
				{
					StartAnimating();
				}
			}
		}

		/// <summary>
		/// The three transform entry points differ only in which Vector3 animation they drive.
		/// </summary>
		public void AnimateScale(Vector3 toValue, float duration, EasingType easingType, AnimationCurve curve, bool immediate = false)
		{
			SetupIfNeeded();
			AnimateProperty(scale, toValue, duration, easingType, curve, immediate);
		}

		public void AnimatePosition(Vector3 toValue, float duration, EasingType easingType, AnimationCurve curve, bool immediate = false)
		{
			SetupIfNeeded();
			AnimateProperty(position, toValue, duration, easingType, curve, immediate);
		}

		public void AnimateRotation(Vector3 toValue, float duration, EasingType easingType, AnimationCurve curve, bool immediate = false)
		{
			SetupIfNeeded();
			AnimateProperty(rotation, toValue, duration, easingType, curve, immediate);
		}

		/// <summary>
		/// Wraps the target with its id so the animation for that id can compare and write it. The
		/// cast matches because the lookup either returns a MaterialPropertyAnimation&lt;T&gt; or
		/// throws.
		/// </summary>
		public void AnimateMaterialProperty<T>(int propertyId, T toValue, float duration, EasingType easingType, AnimationCurve curve, bool immediate = false)
		{
			SetupIfNeeded();
			var propertyAnimation = (MaterialPropertyAnimation<T>) GetOrCreateMaterialPropertyAnimation<T>(propertyId);
			AnimateProperty(
				propertyAnimation,
				new MaterialProperty<T>
				{
					propertyId = propertyId,
					value = toValue
				},
				duration,
				easingType,
				curve,
				immediate);
		}

		/// <summary>
		/// Lerps each axis on its own. For rotation these are Euler angles, so going from 350 to 10
		/// degrees on one axis passes through 180 rather than 0.
		/// </summary>
		private class Vector3PropertyAnimation : PropertyAnimation<Vector3>
		{
			public Vector3PropertyAnimation(Action<Vector3> setValue, Func<Vector3> getValue) : base(setValue, getValue)
			{
			}

			protected override Vector3 LerpUnclamped(float t)
			{
				return Vector3.LerpUnclamped(startValue, endValue, t);
			}

			protected override bool Approximately(Vector3 a, Vector3 b)
			{
				return Mathf.Approximately(a.x, b.x) &&
					   Mathf.Approximately(a.y, b.y) &&
					   Mathf.Approximately(a.z, b.z);
			}
		}

		/// <summary>
		/// Base for shader value animations. Each value carries its property id, so the setter
		/// knows which property to write.
		/// </summary>
		private abstract class MaterialPropertyAnimation<T> : PropertyAnimation<MaterialProperty<T>>, IMaterialPropertyAnimation
		{
			protected MaterialPropertyAnimation(Action<MaterialProperty<T>> setValue, Func<MaterialProperty<T>> getValue) : base(setValue, getValue)
			{
			}
		}

		private class ColorMaterialPropertyAnimation : MaterialPropertyAnimation<Color>
		{
			public ColorMaterialPropertyAnimation(Action<MaterialProperty<Color>> setValue, Func<MaterialProperty<Color>> getValue) : base(setValue, getValue)
			{
			}

			/// <summary>
			/// The id is copied from the start value, and only the color is interpolated.
			/// </summary>
			protected override MaterialProperty<Color> LerpUnclamped(float t)
			{
				return new MaterialProperty<Color>
				{
					propertyId = startValue.propertyId,
					value = Color.LerpUnclamped(startValue.value, endValue.value, t)
				};
			}

			/// <summary>
			/// The ids must be equal and all four channels about equal for Start to treat the
			/// target as already reached.
			/// </summary>
			protected override bool Approximately(MaterialProperty<Color> a, MaterialProperty<Color> b)
			{
				return a.propertyId == b.propertyId &&
					   Mathf.Approximately(a.value.r, b.value.r) &&
					   Mathf.Approximately(a.value.b, b.value.b) &&
					   Mathf.Approximately(a.value.g, b.value.g) &&
					   Mathf.Approximately(a.value.a, b.value.a);
			}
		}

		private class FloatMaterialPropertyAnimation : MaterialPropertyAnimation<float>
		{
			public FloatMaterialPropertyAnimation(Action<MaterialProperty<float>> setValue, Func<MaterialProperty<float>> getValue) : base(setValue, getValue)
			{
			}

			protected override MaterialProperty<float> LerpUnclamped(float t)
			{
				return new MaterialProperty<float>
				{
					propertyId = startValue.propertyId,
					value = Mathf.LerpUnclamped(startValue.value, endValue.value, t)
				};
			}

			protected override bool Approximately(MaterialProperty<float> a, MaterialProperty<float> b)
			{
				return a.propertyId == b.propertyId &&
					   Mathf.Approximately(a.value, b.value);
			}
		}

		private class Vector4MaterialPropertyAnimation : MaterialPropertyAnimation<Vector4>
		{
			public Vector4MaterialPropertyAnimation(Action<MaterialProperty<Vector4>> setValue, Func<MaterialProperty<Vector4>> getValue) : base(setValue, getValue)
			{
			}

			protected override MaterialProperty<Vector4> LerpUnclamped(float t)
			{
				return new MaterialProperty<Vector4>
				{
					propertyId = startValue.propertyId,
					value = Vector4.LerpUnclamped(startValue.value, endValue.value, t)
				};
			}

			protected override bool Approximately(MaterialProperty<Vector4> a, MaterialProperty<Vector4> b)
			{
				return a.propertyId == b.propertyId &&
					   Mathf.Approximately(a.value.x, b.value.x) &&
					   Mathf.Approximately(a.value.y, b.value.y) &&
					   Mathf.Approximately(a.value.z, b.value.z) &&
					   Mathf.Approximately(a.value.w, b.value.w);
			}
		}

		/// <summary>
		/// Returns the single animation for a shader id, creating it on first use for Color, float
		/// or Vector4. Asking for an existing id under another type throws, and any other T throws
		/// NotImplementedException.
		/// </summary>
		private IMaterialPropertyAnimation GetOrCreateMaterialPropertyAnimation<T>(int propertyId)
		{
			if (shaderProperties.TryGetValue(propertyId, out IMaterialPropertyAnimation property))
			{
				if (property is MaterialPropertyAnimation<T> tProperty)
				{
					return tProperty;
				}

				throw new Exception($"MaterialPropertyAnimation for key [propertyId='{propertyId}'] is not expected type {typeof(T)}");
			}

			if (typeof(T) == typeof(Color))
			{
				MaterialPropertyAnimation<Color> colorProp = new ColorMaterialPropertyAnimation(
					value =>
					{
						// The renderer's block is read first so that values set on it earlier are
						// kept. Then one value is set and the block is written back.
						targetRenderer.GetPropertyBlock(materialPropertyBlock);
						materialPropertyBlock.SetColor(value.propertyId, value.value);
						targetRenderer.SetPropertyBlock(materialPropertyBlock);
					},
					() =>
					{
						// The getter prefers the cached block, as last filled by a setter, and
						// otherwise reads the renderer's shared material. This means the first
						// animation on an id starts from the material's value.
						return new MaterialProperty<Color>
						{
							propertyId = propertyId,
							value = materialPropertyBlock.HasColor(propertyId)
								? materialPropertyBlock.GetColor(propertyId)
								: targetRenderer.sharedMaterial.GetColor(propertyId)
						};
					});
				shaderProperties.Add(propertyId, colorProp);
				return colorProp;
			}

			if (typeof(T) == typeof(float))
			{
				MaterialPropertyAnimation<float> floatProp = new FloatMaterialPropertyAnimation(
					value =>
					{
						targetRenderer.GetPropertyBlock(materialPropertyBlock);
						materialPropertyBlock.SetFloat(value.propertyId, value.value);
						targetRenderer.SetPropertyBlock(materialPropertyBlock);
					},
					() =>
					{
						return new MaterialProperty<float>
						{
							propertyId = propertyId,
							value = materialPropertyBlock.HasFloat(propertyId)
								? materialPropertyBlock.GetFloat(propertyId)
								: targetRenderer.sharedMaterial.GetFloat(propertyId)
						};
					});
				shaderProperties.Add(propertyId, floatProp);
				return floatProp;
			}

			if (typeof(T) == typeof(Vector4))
			{
				MaterialPropertyAnimation<Vector4> vectorProp = new Vector4MaterialPropertyAnimation(
					value =>
					{
						targetRenderer.GetPropertyBlock(materialPropertyBlock);
						materialPropertyBlock.SetVector(value.propertyId, value.value);
						targetRenderer.SetPropertyBlock(materialPropertyBlock);
					},
					() =>
					{
						return new MaterialProperty<Vector4>
						{
							propertyId = propertyId,
							value = materialPropertyBlock.HasVector(propertyId)
								? materialPropertyBlock.GetVector(propertyId)
								: targetRenderer.sharedMaterial.GetVector(propertyId)
						};
					});
				shaderProperties.Add(propertyId, vectorProp);
				return vectorProp;
			}

			throw new NotImplementedException($"Cannot create ShaderProperty for type {typeof(T)} - not implemented");
		}

		/// <summary>
		/// The setters and getters all work in local space, so values are relative to the
		/// transform's parent.
		/// </summary>
		private void SetScale(Vector3 value)
		{
			targetTransform.localScale = value;
		}

		private Vector3 GetScale()
		{
			return targetTransform.localScale;
		}

		private void SetPosition(Vector3 value)
		{
			targetTransform.localPosition = value;
		}

		private Vector3 GetPosition()
		{
			return targetTransform.localPosition;
		}

		private void SetRotation(Vector3 value)
		{
			targetTransform.localEulerAngles = value;
		}

		private Vector3 GetRotation()
		{
			return targetTransform.localEulerAngles;
		}

		/// <summary>
		/// The untyped view that the coroutine ticks. Tick returns true on the call that completes
		/// the animation, and Stop returns whether the animation was running.
		/// </summary>
		private interface IPropertyAnimation
		{
			bool IsAnimating { get; }
			bool Tick(float now);
			bool Stop();
			string ToDebugString();
		}

		/// <summary>
		/// The typed operations AnimateProperty needs to start or snap an animation.
		/// </summary>
		private interface IPropertyAnimation<T> : IPropertyAnimation
		{
			void SetAndStop(T value);
			Func<T> GetValue { get; }
			bool Start(float now, float duration, T fromValue, T toValue, EasingType easing, AnimationCurve curve);
		}

		/// <summary>
		/// Holds one eased transition from startValue to endValue between startTime and endTime.
		/// Subclasses supply the interpolation and the equality test.
		/// </summary>
		private abstract class PropertyAnimation<T> : IPropertyAnimation<T>
		{
			[ShowInInspector]
			private bool animating;
			private float startTime;
			private float endTime;

			[ShowInInspector]
			protected T startValue;
			[ShowInInspector]
			protected T endValue;
			[ShowInInspector]
			private T currentValue;

			private AnimationCurve animationCurve;
			private EasingType easingType;

			public Func<T> GetValue => getValue;
			public bool IsAnimating => animating;

			private readonly Action<T> setValue;
			private readonly Func<T> getValue;

			protected PropertyAnimation(Action<T> setValue, Func<T> getValue)
			{
				this.setValue = setValue;
				this.getValue = getValue;
			}

			/// <summary>
			/// Returns true only when the animation was idle, so the caller adds it to the set
			/// once. A call while it is running restarts the timing from now with the new values.
			/// </summary>
			public bool Start(float now, float duration, T fromValue, T toValue, EasingType easing, AnimationCurve curve)
			{
				if (Approximately(fromValue, toValue))
				{
					animating = false;
					return false;
				}

				bool needsStart = !animating;
				animating = true;

				startTime = now;
				endTime = now + duration;

				startValue = fromValue;
				endValue = toValue;

				animationCurve = curve;
				easingType = easing;

				return needsStart;
			}

			public bool Stop()
			{
				var wasAnimating = animating;
				animating = false;
				return wasAnimating;
			}

			/// <summary>
			/// Writes the value straight through and stops, so the coroutine drops this animation
			/// on its next tick.
			/// </summary>
			public void SetAndStop(T value)
			{
				currentValue = value;
				setValue(value);
				Stop();
			}

			public bool Tick(float now)
			{
				// A property snapped or stopped since it started keeps the value it has.
				if (!animating) return false;

				bool didComplete = false;
				// Fraction of the duration elapsed. For example, start 2.0 and end 2.1 at now 2.05
				// gives 0.5. Once the fraction passes 1 it is clamped to 1 and the animation
				// finishes.
				float percent = (now - startTime) / (endTime - startTime);
				if (percent > 1)
				{
					animating = false;
					percent = 1;
					didComplete = true;
				}

				// The custom curve replaces the built-in easing only for EasingType.Custom. Its
				// output is lerped unclamped, so a curve above 1 overshoots the target.
				float ease = easingType == EasingType.Custom
					? animationCurve.Evaluate(percent)
					: Easing.Ease(easingType, percent);

				currentValue = LerpUnclamped(ease);
				setValue(currentValue);

				return didComplete;
			}

			/// <summary>
			/// Times are shown with two decimals.
			/// </summary>
			public string ToDebugString()
			{
				return $"[PropAnim<{typeof(T)}> anim?={animating}. Value=({startValue}=>{endValue}. now={currentValue}). Times=({startTime:n2}=>{endTime:n2}. now={Time.time:n2})]";
			}

			protected abstract T LerpUnclamped(float t);
			protected abstract bool Approximately(T a, T b);
		}

		/// <summary>
		/// Pairs a shader id with a value, so the start, end and current values of one animation
		/// all name the same property.
		/// </summary>
		private struct MaterialProperty<T>
		{
			[ShowInInspector]
			public int propertyId;
			[ShowInInspector]
			public T value;
		}
	}
}
