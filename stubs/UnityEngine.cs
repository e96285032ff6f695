// Stands in for the Unity engine, which hosts touch_Stick and cannot run here: only the members
// that the project calls, and what the example needs to play the engine's part.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public struct Vector2 {
    public float x, y;

    public Vector2(float x, float y){
        this.x = x;
        this.y = y;
    }

    public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);

    public override string ToString() => $"({x:F2}, {y:F2})";
}

public struct Vector3 {
    public float x, y, z;

    public Vector3(float x, float y, float z){
        this.x = x;
        this.y = y;
        this.z = z;
    }
}

public struct Rect {
    public float x, y, width, height;

    public Rect(float x, float y, float width, float height){
        this.x = x;
        this.y = y;
        this.width = width;
        this.height = height;
    }

    public Vector2 center => new Vector2(x + width / 2, y + height / 2);

    public bool Contains(Vector2 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
}

public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

public struct Touch {
    public Vector2 position;
    public TouchPhase phase;
    public int fingerId;
}

public static class Input {
    // This frame's touches, set by the host.
    public static Touch[] touches = new Touch[0];

    public static int touchCount => touches.Length;

    public static Touch GetTouch(int index) => touches[index];
}

public static class Screen {
    public static int width, height;
}

public static class GUI {
    // Stands in for the renderer: writes where and what it would draw.
    public static void Label(Rect position, string text) => Console.WriteLine($"{position.x},{position.y} {text}");
}

public class Transform {
    public Vector3 position, localScale;
}

public class Component {
    public GameObject gameObject;

    public Transform transform => gameObject.transform;

    public T GetComponent<T>() => gameObject.components.OfType<T>().FirstOrDefault();
}

public class MonoBehaviour : Component { }

public class GUITexture : Component {
    public Rect pixelInset;
}

public class GameObject {
    public Transform transform = new Transform();
    internal List<Component> components = new List<Component>();

    public T AddComponent<T>() where T : Component, new() {
        T component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    // Calls the method of that name on each component, public or not, as the engine does.
    public void SendMessage(string methodName){
        foreach (Component component in components)
            component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(component, null);
    }
}
