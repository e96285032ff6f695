using System;
using System.Linq;
using UnityEngine;

// Plays the engine's part: one object with a GUITexture and touch_Stick, Start once, then a frame
// for each line of standard input, touches written "x,y,Phase" or "x,y,Phase,fingerId" (else the
// index) with a space between them.
public static class Program {

    public static touch_Stick Create(){
        Screen.width = 800;
        Screen.height = 600;
        GameObject stick = new GameObject();
        stick.transform.position = new Vector3(0.1f, 0.1f, 0);
        stick.AddComponent<GUITexture>().pixelInset = new Rect(0, 0, 100, 100);
        touch_Stick script = stick.AddComponent<touch_Stick>();
        script.activeAreaSize = new Vector2(200, 200);
        script.scaleOnTouch = new Vector2(0.5f, 0.5f);
        script.debugInfo = true;
        stick.SendMessage("Start");
        return script;
    }

    public static void Frame(touch_Stick script, string line){
        Input.touches = line.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(touch => touch.Split(','))
            .Select((part, index) => new Touch {
                position = new Vector2(float.Parse(part[0]), float.Parse(part[1])),
                phase = Enum.Parse<TouchPhase>(part[2]),
                fingerId = part.Length > 3 ? int.Parse(part[3]) : index
            }).ToArray();
        script.gameObject.SendMessage("Update");
        script.gameObject.SendMessage("OnGUI");
    }

    public static void Main(){
        touch_Stick script = Create();
        string line;
        while ((line = Console.ReadLine()) != null)
            Frame(script, line);
    }
}
