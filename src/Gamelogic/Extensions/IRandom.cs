using Gamelogic.Extensions.Internal;
using UnityEngine;

namespace Gamelogic.Extensions
{
	/// <summary>
	/// This interface represents a non-typed generator.
	/// </summary>
	[Version(1, 5, 0)]
	public interface IRandom
	{
		#region Methods

		/// <summary>
		/// Returns the next random number in the sequence.
		/// </summary>
		/// <returns>A non-negative random number sampled from the underlying distribution.</returns>
		double NextDouble();

		/// <summary>
		/// Returns the next random number in the sequence.
		/// </summary>
		/// <returns>A non-negative random number sampled from the underlying distribution.</returns>
		int Next();

		/// <summary>
		/// Returns the next random number bounded by a max value.
		/// </summary>
		/// <param name="maxValue">The maximum value that can be returned.</param>
		/// <returns>A non-negative random integer sampled from the underlying distribution.</returns>
		int Next(int maxValue);

		/// <summary>
		/// Returns the next random number bounded by a max and a min value.
		/// </summary>
		/// <param name="minValue">The minimum value that can be returned.</param>
		/// <param name="maxValue">The maximum value that can be returned.</param>
		/// <returns>A non-negative random integer sampled from the underlying distribution.</returns>
		int Next(int minValue, int maxValue);

		/// <summary>
		/// Puts a random sample of bytes in an array.
		/// </summary>
		/// <param name="bytes">The array to put the samples in. The number
		/// of samples depends on the length of the array.</param>
		void NextBytes(byte[] bytes);

		/// <summary>
		/// Returns a random point on a 3D sphere, centered on the origin.
		/// </summary>
		/// <param name="radius">The radius of the sphere to sample.</param>
		/// <returns>A random point on a 3D sphere, centered on the origin.</returns>
		Vector3 RandomOnSphere(float radius);

		#endregion
	}
}
