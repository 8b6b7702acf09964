/*
 * Extends ICell with a Unity Color that can be read and written.
 */
using System;
using UnityEngine;
using Gamelogic.Extensions.Internal;

namespace Gamelogic.Grids
{
	[Version(1, 8, 0)]
	public interface IColorableCell : ICell
	{
		Color Color { get; set; }
	}
}
