// Small working replacement for the ZenFulcrum track (ZenFulcrum.Track): the geometry of a piece,
// its end and its Bezier curve are real; there is no mesh (rendering is not rebuilt) and no ride
// physics (that is the engine's).
using UnityEngine;

namespace ZenFulcrum.Track
{
	public class SimpleTransform
	{
		public Vector3 position;
		public Quaternion rotation;
		public SimpleTransform(Vector3 position, Quaternion rotation) { this.position = position; this.rotation = rotation; }
		public SimpleTransform(Transform t) : this(t.position, t.rotation) { }
		/// <summary>b put in a's space.</summary>
		public static SimpleTransform operator *(SimpleTransform a, SimpleTransform b)
		{
			return new SimpleTransform(a.position + a.rotation * b.position, a.rotation * b.rotation);
		}
		/// <summary>Turns half round about its up.</summary>
		public void AboutFace() { rotation = rotation * Quaternion.AngleAxis(180, Vector3.up); }
	}

	/// <summary>A piece from its start (its transform) to its end, which is kept in the piece's space.</summary>
	public class Track : MonoBehaviour
	{
		Vector3 endPosition = new Vector3(0, 0, 10);
		Quaternion endRotation = Quaternion.identity;
		public Track NextTrack, PrevTrack;
		public bool Dirty;
		public float curveStartStrength = 1, curveEndStrength = 1;

		/// <summary>Setting it moves the start and leaves the absolute end where it was.</summary>
		public SimpleTransform TrackAbsoluteStart
		{
			get { return new SimpleTransform(transform); }
			set
			{
				SimpleTransform end = TrackAbsoluteEnd;
				transform.position = value.position;
				transform.rotation = value.rotation;
				TrackAbsoluteEnd = end;
			}
		}
		public SimpleTransform TrackEnd
		{
			get { return new SimpleTransform(endPosition, endRotation); }
			set { endPosition = value.position; endRotation = value.rotation.normalized; }
		}
		public SimpleTransform TrackAbsoluteEnd
		{
			get { return TrackAbsoluteStart * TrackEnd; }
			set
			{
				Quaternion inverse = Quaternion.Inverse(transform.rotation);
				TrackEnd = new SimpleTransform(inverse * (value.position - transform.position), inverse * value.rotation.normalized);
			}
		}
		/// <summary>The end in the world.</summary>
		public End endTransform { get { return new End(this); } }
		public TrackCurve Curve { get { return new TrackCurve(TrackEnd, curveStartStrength, curveEndStrength); } }
		public float Length { get { return Curve.Length; } }

		/// <summary>Links both ways and puts this piece's end on next's start.</summary>
		public void ConnectTo(Track next)
		{
			NextTrack = next;
			next.PrevTrack = this;
			TrackAbsoluteEnd = next.TrackAbsoluteStart;
		}
		/// <summary>The curve is worked out when asked for, so only Dirty is left to clear.</summary>
		public void Update() { Dirty = false; }

		public class End
		{
			readonly Track track;
			internal End(Track track) { this.track = track; }
			public Vector3 position
			{
				get { return track.TrackAbsoluteEnd.position; }
				set { track.TrackAbsoluteEnd = new SimpleTransform(value, rotation); }
			}
			public Quaternion rotation
			{
				get { return track.TrackAbsoluteEnd.rotation; }
				set { track.TrackAbsoluteEnd = new SimpleTransform(position, value); }
			}
		}
	}

	/// <summary>A cubic Bezier in the piece's space that leaves the start along its forward and arrives along the end's forward.</summary>
	public class TrackCurve
	{
		const int Steps = 100;
		readonly Vector3 p1, p2, p3;
		readonly Quaternion endRotation;
		internal TrackCurve(SimpleTransform end, float startStrength, float endStrength)
		{
			float handle = end.position.magnitude / 3;
			p1 = Vector3.forward * handle * startStrength;
			p2 = end.position - end.rotation * Vector3.forward * handle * endStrength;
			p3 = end.position;
			endRotation = end.rotation;
		}
		Vector3 Point(float t)
		{
			float u = 1 - t;
			return 3 * u * u * t * p1 + 3 * u * t * t * p2 + t * t * t * p3;
		}
		internal float Length
		{
			get
			{
				float length = 0;
				for (int i = 1; i <= Steps; i++) length += Vector3.Distance(Point((i - 1f) / Steps), Point((float)i / Steps));
				return length;
			}
		}
		/// <summary>The point and facing at fraction (0..1) of the curve.</summary>
		public SimpleTransform GetPointAt(float fraction)
		{
			float t = fraction, u = 1 - t;
			Vector3 tangent = 3 * u * u * p1 + 6 * u * t * (p2 - p1) + 3 * t * t * (p3 - p2);
			Vector3 up = Vector3.Lerp(Vector3.up, endRotation * Vector3.up, t);
			return new SimpleTransform(Point(t), tangent.sqrMagnitude < 1e-8f ? endRotation : Quaternion.LookRotation(tangent, up));
		}
		/// <summary>The fraction of the curve's point nearest to point.</summary>
		public float GetFraction(Vector3 point)
		{
			int best = 0;
			for (int i = 1; i <= Steps; i++)
			{
				if ((Point((float)i / Steps) - point).sqrMagnitude < (Point((float)best / Steps) - point).sqrMagnitude) best = i;
			}
			return (float)best / Steps;
		}
	}

	public class TrackCart : MonoBehaviour
	{
		public Track CurrentTrack;
		public bool cartReversed;
	}
}
