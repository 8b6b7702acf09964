/*
 * A render with no motion, only a duration and a delay to the next render. Durations of zero or
 * less become 0.001 seconds.
 */
using UnityEngine;

using Gamelogic.Grids2;

public class EmptyRender : Render
{
	public EmptyRender(float renderDuration, float nextRenderDelay = -1)
	{
		if (renderDuration <= 0f)
			renderDuration = .001f;

		this.renderDuration = renderDuration;
		this.nextRenderDelay = nextRenderDelay;
	}
}
