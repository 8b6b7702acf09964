using Gamelogic.Extensions.Internal;

namespace Gamelogic.Extensions.Algorithms
{
	/// <summary>
	/// Represents a generator that only generates probabilistic samples.
	/// </summary>
	[Version(2, 0, 0)]
	public interface IGenerator
	{
		#region Properties

		/// <summary>
		/// The current sample.
		/// </summary>
		object Current { get; }

		#endregion

		#region Methods

		/// <summary>
		/// Advances the generator to the next sample.
		/// </summary>
		void MoveNext();

		/// <summary>
		/// Clones the generator from its current state, making sure to sets its position to 0.
		/// </summary>
		/// <returns>A generator that has the same parameters as this one,
		/// but without its enumerator advanced.</returns>
		IGenerator CloneAndRestart();

		#endregion
	}

	/// <summary>
	/// Represents a generator that only generates probabilistic samples.
	/// </summary>
	/// <typeparam name="TResult">The type of result to be generated. This should typically
	/// be restricted to readonly types.</typeparam>
	[Version(2, 0, 0)]
	public interface IGenerator<out TResult> : IGenerator
	{
		#region Properties

		/// <summary>
		/// The current sample.
		/// </summary>
		new TResult Current { get; }

		#endregion

		#region Methods

		/// <summary>
		/// Clones the generator from its current state, making sure to set its position to 0.
		/// </summary>
		/// <returns>A generator that has the same parameters as this one,
		/// but without its enumerator advanced.</returns>
		new IGenerator<TResult> CloneAndRestart();

		#endregion
	}
}
