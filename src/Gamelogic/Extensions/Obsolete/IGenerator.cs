using Gamelogic.Extensions.Internal;

//This file was automatically generated from the template TypedGenerator.cs
//Do not edit directly.
namespace Gamelogic.Extensions.Obsolete
{
	/// <summary>
	/// Represents a generator of a specific type. This interface is used to
	/// encapsulate simple random number generation functions into a common
	/// interface that can be used by different subsystems, including the
	/// Noise and NoiseFunctions classes.
	/// </summary>
	/// <typeparam name="T">The type being generated.</typeparam>
	/// <remarks>
	/// <para>
	/// You should always call Next to 'prime' the generator before
	/// reading any values, even for the first one. A common idiom is:
	/// </para>
	/// 
	/// <code language="cs">
	/// IGenerator<int> generator = new CustomGenerator<int>();
	/// 
	/// while(generator.Next())
	/// {
	///     int current = generator.Current 
	///     
	/// 	//do stuff
	/// }
	/// </code>
	/// </remarks>
	[System.Obsolete("Use the static functions in Gamelogic.Generators.Generator instead.")]
	[Version(1, 2, 0)]
	public interface IGenerator
	{
		/// <summary>
		/// Advances the generator to the next value and returns the
		/// value to which it is set.
		/// This method must be called
		/// first before the first value is used.
		/// </summary>
		/// <returns>The result of generator.</returns>
		object Next();
	}

	/// <summary>
	/// Represents a generator of a specific type. This interface is used to
	/// encapsulate simple random number generation functions into a common
	/// interface that can be used by different subsystems, including the
	/// Noise and NoiseFunctions classes.
	/// </summary>
	/// <typeparam name="T">The type being generated.</typeparam>
	/// <seealso cref="Gamelogic.Extensions.Noise">Noise</seealso>
	/// <seealso cref="Gamelogic.Extensions.NoiseFunctions">NoiseFunctions</seealso>
	[Version(1, 2, 0)]
	[System.Obsolete("Use the static functions in Gamelogic.Generators.Generator instead.")]
	public interface IGenerator<out T> : IGenerator
	{
		/// <summary>
		/// Advances the generator to the next value and returns the
		/// value to which it is set.
		/// This method must be called
		/// first before the first value is used.
		/// </summary>
		/// <returns>The result of calling Next.</returns>
		new T Next();
	}
}
