using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test builds its own scene: the objects it needs, wired as the inspector would wire them.
public abstract class Scene {
    /// <summary>
    /// The stub's object list is static, so each test clears it. The assembly attribute keeps tests
    /// from using it at the same time.
    /// </summary>
    protected Scene () {
        GameObject.DestroyAll ();
    }

    protected static T Add<T> (GameObject go, GameObject csGO = null) where T : MonoBehaviour, new () {
        var script = go.AddComponent<T> ();
        foreach (var field in typeof (T).GetFields ().Where (f => f.FieldType == typeof (TMP_Text))) {
            field.SetValue (script, new TMP_Text { name = field.Name });
        }
        typeof (T).GetField ("csGO")?.SetValue (script, csGO);
        return script;
    }

    protected static GameObject Hidden (string name) {
        var go = new GameObject (name);
        go.SetActive (false);
        return go;
    }
}
