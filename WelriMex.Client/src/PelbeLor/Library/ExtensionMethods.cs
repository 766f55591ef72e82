/*
 * Extension helpers for Unity UI images, transform axes and lists.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

namespace PelbeLor.Library
{

	public static class ExtensionMethods
	{
		public static void DisableSprite(this Image image)
		{
			// A clear color combined with a null sprite leaves the image invisible.
			image.color = Color.clear;
			image.sprite = null;
		}

		public static void EnableSprite(this Image image, Sprite sprite, bool useNativeSize = false, float adjustDeltaSize = 1, float alpha = 1)
		{
			// A null sprite falls back to DisableSprite. Otherwise the image is tinted white with
			// the given alpha.
			if(null == sprite)
			{
				DisableSprite(image);
				return;
			}

			Color color = Color.white;
			color.a = alpha;
			image.color = color;
			image.sprite = sprite;

			if(useNativeSize && null != sprite)
			{
				image.SetNativeSize();
				if(1 != adjustDeltaSize)
				{
					// The native size is scaled afterward. For example, 100x50 with
					// adjustDeltaSize 0.5 becomes 50x25.
					image.rectTransform.sizeDelta *= adjustDeltaSize;
				}
			}
		}

		public static void LocalPositionSetX(this Transform tr, float x)
		{
			tr.localPosition = new Vector3(x, tr.localPosition.y, tr.localPosition.z);
		}

		public static void LocalPositionSetY(this Transform tr, float y)
		{
			tr.localPosition = new Vector3(tr.localPosition.x, y, tr.localPosition.z);
		}

		public static void LocalScaleSetX(this Transform tr, float x)
		{
			tr.localScale = new Vector3(x, tr.localScale.y, tr.localScale.z);
		}

		public static int GetLastIndex(this List<int> list)
		{
			return GetLastIndex<int>(list);
		}
			
		public static int GetLastIndex<T>(this List<T> list)
		{
			if (0 < list.Count)
			{
				return list.Count - 1;
			}

			// An empty list also returns 0, so the result matches a one-element list.
			return 0;
		}

		// 현재 UTC 시간을 후처리된 UTC시간으로 변환해주는 메서드
		public static DateTime TimeDifferenceApplied(this DateTime utcNowTime)
		{
			TimeSpan timeDiff = DateTime.UtcNow - DateTime.UtcNow;
			return utcNowTime - timeDiff;
		}

		public static void Shuffle<T>(this IList<T> list)
		{
			var n = list.Count;

			var rand = new System.Random();

			// Swaps a random index in [0, n) into position n-1, then shrinks n. Positions at and
			// after n are final.
			while(1 < n)
			{
				int k = (rand.Next(0, n)) % n;
				--n;

				T value = list [k];
				list [k] = list [n];
				list [n] = value;
			}
		}
	}
}
