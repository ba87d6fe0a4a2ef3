// Stands in for DOTween (DG.Tweening): a small working replacement with the members the game
// calls. Tweens advance each frame through an updater component in the scene.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public enum Ease { Linear }

	public enum RotateMode { LocalAxisAdd }

	public enum LoopType { Restart, Incremental }

	/// <summary>A tween that applies its position (seconds from its start) to its target.</summary>
	public class Tweener
	{
		readonly float duration;
		readonly Action<float> apply;
		int loops = 1;
		LoopType loopType;
		bool playing = true;
		float position;

		public Tweener(float duration, Action<float> apply)
		{
			this.duration = duration;
			this.apply = apply;
			DOTweenUpdater.Add(this);
		}

		public bool IsPlaying() => playing;
		public float Duration() => loops < 0 ? float.PositiveInfinity : duration * loops;

		/// <summary>Setting it moves the target there at once, paused or not. Restart begins each loop
		/// from the start again; Incremental goes on from where the last loop ended.</summary>
		public float fullPosition
		{
			get => position;
			set
			{
				position = Mathf.Clamp(value, 0, Duration());
				apply(loopType == LoopType.Restart && position > duration ? position % duration : position);
			}
		}

		public Tweener SetEase(Ease ease) => this;

		public Tweener SetLoops(int loops, LoopType loopType = LoopType.Restart)
		{
			this.loops = loops;
			this.loopType = loopType;
			return this;
		}

		public void Play() => playing = true;
		public void Pause() => playing = false;

		internal void Advance(float deltaTime)
		{
			if (!playing) return;
			fullPosition = position + deltaTime;
			if (position >= Duration()) playing = false;
		}
	}

	/// <summary>Advances the scene's tweens by Time.deltaTime every frame.</summary>
	public class DOTweenUpdater : MonoBehaviour
	{
		static DOTweenUpdater current;
		readonly List<Tweener> tweens = new List<Tweener>();

		internal static void Add(Tweener tween)
		{
			if (current == null || GameObject.Find("[DOTween]") != current.gameObject)
				current = new GameObject("[DOTween]").AddComponent<DOTweenUpdater>();
			current.tweens.Add(tween);
		}

		void Update()
		{
			foreach (var tween in tweens.ToArray()) tween.Advance(Time.deltaTime);
		}
	}

	public static class ShortcutExtensions
	{
		/// <summary>LocalAxisAdd: turns the target by endValue about its own axes over the duration.</summary>
		public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode)
		{
			var start = target.localEulerAngles;
			return new Tweener(duration, t => target.localEulerAngles = start + endValue * (t / duration));
		}
	}
}
