// Stand-in for the off-screen indicator library: a small working replacement that keeps each
// target with its indicator id. It draws nothing.
using System.Collections.Generic;
using UnityEngine;

namespace Greyman
{
	public class OffScreenIndicator : MonoBehaviour
	{
		public Dictionary<Transform, int> targets = new Dictionary<Transform, int>();

		public void AddIndicator(Transform target, int indicatorID)
		{
			targets[target] = indicatorID;
		}
	}
}
