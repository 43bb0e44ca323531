// The rules the jobs rest on, through the game's own classes on the engine stand-in.
using UnityEngine;
using Xunit;
using static Commands;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RulesTests
{
	public RulesTests()
	{
		Engine.Reset();
		// Set to 1 so that a pause left by an earlier test cannot hold seconds-based delays.
		ZGameStateManager.m_InstanceRef.SetTimeScale(1.0f);
	}

	[Fact]
	public void DelayedEventFiresOnceAfterItsDelay()
	{
		GameObject go = new GameObject("delay");
		int seconds = 0, frames = 0;
		ZDelayedEvent.CreateDelayedEvent(go, () => seconds++, 1.0f, true);
		// The frame delay of 3 drops by one each frame (2, 1, 0) and fires on the third frame,
		// once it is no longer above 0.
		ZDelayedEvent.CreateDelayedEvent(go, () => frames++, 3.0f, false);
		Frames(2);
		Assert.Equal(0, frames);
		Frames(1);
		Assert.Equal(1, frames);
		// The 1-second delay, at 1/30 second a frame, fires on frame 30: not by frame 28, but by
		// frame 38.
		Frames(25);
		Assert.Equal(0, seconds);
		Frames(10);
		Assert.Equal(1, seconds);
		Frames(40);
		// Each event fires once and removes its own component.
		Assert.Equal(1, seconds);
		Assert.Empty(go.GetComponents<DelayedEvent>());
	}

	[Fact]
	public void DelayedEventWaitsWhileTheGameIsPausedUnlessGivenItsOwnTimeScale()
	{
		GameObject go = new GameObject("delay");
		int held = 0, menu = 0;
		ZGameStateManager.m_InstanceRef.SetTimeScale(0.0f);
		ZDelayedEvent.CreateDelayedEvent(go, () => held++, 0.5f, true);
		// With the game at time scale 0, only the event given its own scale of 1 counts down; its
		// 0.5 seconds take 15 frames.
		ZDelayedEvent.CreateDelayedEvent(go, () => menu++, 0.5f, true, 1.0f);
		Frames(30);
		Assert.Equal(0, held);
		Assert.Equal(1, menu);
	}

	static GameObject Box(string name, Vector3 position, int layer)
	{
		GameObject go = new GameObject(name);
		go.transform.position = position;
		go.layer = layer;
		// A default BoxCollider is a unit cube around the position.
		go.AddComponent<BoxCollider>();
		return go;
	}

	[Fact]
	public void TraceFindsWaterAndBlockingVolumesOnlyWhereThereAreSome()
	{
		Vector3 frog = new Vector3(0, 1, 0), ahead = Vector3.forward;
		Assert.False(ZTraceWorld.TraceWater(frog, Vector3.down, 1.0f));
		Assert.False(ZTraceWorld.TraceBlockingVolume(ref frog, ref ahead, 0.75f));

		Box("Water", new Vector3(0, 0, 0), ZTraceWorld.WATER_LAYER);
		Box("Wall", new Vector3(0, 1, 1), ZTraceWorld.BLOCKING_VOLUME_LAYER);
		// The water's top face is at y 0.5, 0.5 below the frog. The wall's near face is at z 0.5,
		// within 0.75 ahead. Nothing lies behind.
		Assert.True(ZTraceWorld.TraceWater(frog, Vector3.down, 1.0f));
		Assert.True(ZTraceWorld.TraceBlockingVolume(ref frog, ref ahead, 0.75f));
		Vector3 back = Vector3.back;
		Assert.False(ZTraceWorld.TraceBlockingVolume(ref frog, ref back, 0.75f));
	}
}
