using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in keeps its state in statics.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene and keeps standard output for its checks.
/// </summary>
public abstract class SceneTest {
    protected readonly StringWriter output = new StringWriter();

    protected SceneTest() {
        EngineLoop.Reset();
        Console.SetOut(output);
    }
}
