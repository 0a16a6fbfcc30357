using System.Linq;
using Hive.InAppPurchases;
using TouchScript.Gestures;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene, new player data and an unpaid store with no prices, as at a first launch, and runs the game
/// as the example host does: frames, with the native answers delivered between them.
/// </summary>
public abstract class EngineTest
{
    protected EngineTest()
    {
        Engine.Reset();
        IosDevice.Reset();
        foreach (InAppProduct product in InAppProducts.All) {
            product.State = InAppProductState.OutOfDate;
        }
    }

    protected static T Load<T>() where T : Component
    {
        return (T)Engine.Load(typeof(T));
    }

    protected static void Run(float seconds = 0.1f)
    {
        for (float t = 0f; t < seconds; t += 1f / 30f) {
            IosDevice.DeliverAnswers();
            Engine.RunFrame(1f / 30f);
        }
    }

    protected static void Tap(Component component)
    {
        component.GetComponent<TapGesture>().Tap();
        Run();
    }

    /// <summary>
    /// The component on an object at the top of the scene, e.g. a dialog the game opened.
    /// </summary>
    protected static T Opened<T>()
    {
        return SceneManager.GetActiveScene().GetRootGameObjects().SelectMany(go => go.GetComponents<T>()).FirstOrDefault();
    }

    protected static bool Logged(string text)
    {
        return Engine.log.Any(line => line.Contains(text));
    }
}
