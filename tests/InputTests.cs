/*
 * Checks that the project's Input script mirrors the engine's input each frame, and that
 * TurnOffUserInteraction blocks keys, touches and the mouse and disables the current EventSystem
 * until TurnOnUserInteraction gives them back. Each test starts from an empty scene, and Dispose
 * lets interaction through again before clearing it.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

// The scripts and the engine stand-in keep static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class InputTests : IDisposable
{
    public InputTests()
    {
        // ClearScene also resets EventSystem.current, so the first EventSystem a test adds becomes
        // current when it wakes.
        Engine.ClearScene();
    }

    public void Dispose()
    {
        Input.TurnOnUserInteraction();
        Engine.ClearScene();
    }

    [Fact]
    public void MirrorsTheEngineInput()
    {
        // The flag is true only while the script is added and wakes. The assert below expects the
        // script's value to stay true after a frame, so it is taken at wake and not every frame.
        UnityEngine.Input.multiTouchEnabled = true;
        new GameObject("Input").AddComponent<Input>();
        UnityEngine.Input.multiTouchEnabled = false;
        UnityEngine.Input.mousePosition = new Vector3(1, 2, 3);
        UnityEngine.Input.deviceOrientation = DeviceOrientation.LandscapeLeft;
        UnityEngine.Input.acceleration = new Vector3(0, -1, 0);
        Touch[] touches = { new Touch { fingerId = 1 }, new Touch { fingerId = 2 } };
        UnityEngine.Input.touches = touches;
        // SetKey marks the change for the next frame: at frame count n it stores n + 1, and
        // RunFrame makes that frame current, so the key reads as held and down there.
        UnityEngine.Input.SetKey(KeyCode.Space, true);
        UnityEngine.Input.SetKey(KeyCode.Mouse1, true);
        Engine.RunFrame(0.1f);

        Assert.True(Input.multiTouchEnabled);
        Assert.Equal(new Vector3(1, 2, 3), Input.mousePosition);
        Assert.Equal(DeviceOrientation.LandscapeLeft, Input.deviceOrientation);
        Assert.Equal(new Vector3(0, -1, 0), Input.acceleration);
        Assert.Equal(2, Input.touchCount);
        // The script hands out the engine's own touch array, not a copy.
        Assert.Same(touches, Input.touches);
        Assert.Equal(2, Input.GetTouch(1).fingerId);
        Assert.Equal((true, true, false), (Input.GetKey(KeyCode.Space), Input.GetKeyDown(KeyCode.Space), Input.GetKeyUp(KeyCode.Space)));
        Assert.Equal((true, true, false), (Input.GetMouseButton(1), Input.GetMouseButtonDown(1), Input.GetMouseButtonUp(1)));

        // Releasing likewise shows as up only in the frame that follows.
        UnityEngine.Input.SetKey(KeyCode.Space, false);
        UnityEngine.Input.SetKey(KeyCode.Mouse1, false);
        Engine.RunFrame(0.1f);
        Assert.Equal((false, false, true), (Input.GetKey(KeyCode.Space), Input.GetKeyDown(KeyCode.Space), Input.GetKeyUp(KeyCode.Space)));
        Assert.Equal((false, false, true), (Input.GetMouseButton(1), Input.GetMouseButtonDown(1), Input.GetMouseButtonUp(1)));
    }

    [Fact]
    public void TurningOffBlocksInputAndDisablesTheEventSystemUntilTurnedOn()
    {
        EventSystem eventSystem = new GameObject("EventSystem").AddComponent<EventSystem>();
        new GameObject("Input").AddComponent<Input>();
        UnityEngine.Input.mousePosition = new Vector3(1, 2, 3);
        UnityEngine.Input.touches = new[] { new Touch { fingerId = 1 } };
        UnityEngine.Input.SetKey(KeyCode.Space, true);
        UnityEngine.Input.SetKey(KeyCode.Mouse0, true);
        Engine.RunFrame(0.1f);

        Input.TurnOffUserInteraction();
        // A second call, as from an overlapping popup, keeps the EventSystem to give back.
        Input.TurnOffUserInteraction();
        // Key reads are blocked at once, before any frame runs.
        Assert.False(eventSystem.enabled);
        Assert.False(Input.GetKey(KeyCode.Space) || Input.GetKeyDown(KeyCode.Space) || Input.GetMouseButton(0) || Input.GetMouseButtonDown(0));
        // GetTouch gives a default touch at once, while the touch array and the mouse position
        // change only with the next frame.
        Assert.Equal(default(Touch), Input.GetTouch(0));
        Engine.RunFrame(0.1f);
        Assert.Equal(0, Input.touchCount);
        Assert.Null(Input.touches);
        Assert.Equal(new Vector3(-55555, 555555, 55555), Input.mousePosition);
        // Keys released while blocked raise no up event in that frame.
        UnityEngine.Input.SetKey(KeyCode.Space, false);
        UnityEngine.Input.SetKey(KeyCode.Mouse0, false);
        Engine.RunFrame(0.1f);
        Assert.False(Input.GetKeyUp(KeyCode.Space) || Input.GetMouseButtonUp(0));

        Input.TurnOnUserInteraction();
        Assert.True(eventSystem.enabled);
        Assert.Same(eventSystem, EventSystem.current);
        // The up events from that same frame show once input is let through, with no frame in
        // between.
        Assert.True(Input.GetKeyUp(KeyCode.Space) && Input.GetMouseButtonUp(0));
        Assert.Equal(1, Input.GetTouch(0).fingerId);
        Engine.RunFrame(0.1f);
        Assert.Equal(1, Input.touchCount);
        Assert.Equal(new Vector3(1, 2, 3), Input.mousePosition);

        // An EventSystem that other code disabled while input flowed is not enabled by
        // TurnOnUserInteraction.
        eventSystem.enabled = false;
        Input.TurnOnUserInteraction();
        Assert.False(eventSystem.enabled);
    }

    [Fact]
    public void WithoutAnEventSystemInputIsBlockedAndLetThroughAllTheSame()
    {
        // There is no EventSystem here, so blocking and letting through act on the input alone.
        new GameObject("Input").AddComponent<Input>();
        UnityEngine.Input.SetKey(KeyCode.Escape, true);

        Input.TurnOffUserInteraction();
        Assert.False(Input.GetKey(KeyCode.Escape));
        Input.TurnOnUserInteraction();
        Assert.True(Input.GetKey(KeyCode.Escape));
        Assert.Null(EventSystem.current);
        UnityEngine.Input.SetKey(KeyCode.Escape, false);
    }
}
