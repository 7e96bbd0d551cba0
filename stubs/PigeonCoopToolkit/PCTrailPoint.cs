// Stand-in for the trail library's point class that SmokeTrailPoint extends: a position that ages
// as the trail updates it.
using UnityEngine;

namespace PigeonCoopToolkit.Effects.Trails
{
	public class PCTrailPoint
	{
		public Vector3 Position;
		float timeActive;

		public virtual void Update (float deltaTime)
		{
			timeActive += deltaTime;
		}
	}
}
