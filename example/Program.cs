// The start: the engine's part and no more. It loads the menu scene, then reads one command a line
// from standard input (see README.md) and runs frames of 0.02 s.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

const float Step = 0.02f;
Scenes.Register();
Engine.LoadScene(0);
string line;
while (!Engine.quit && (line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    // A blank line splits into no words, so FirstOrDefault gives null and nothing runs.
    switch (words.FirstOrDefault())
    {
        case null:
            break;
        case "move":
        case "click":
            Input.mousePosition = new Vector3(Number(words[1]), Number(words[2]), 0);
            // The button stays as set until the next move or click, so frames that press or wait
            // run after a click also see it down.
            Input.mouseButtonDown = words[0] == "click";
            Engine.Frame(Step);
            break;
        case "key":
            // Sets an axis without running a frame; the value holds for every later frame until
            // another key command changes it.
            Input.axes[words[1]] = Number(words[2]);
            break;
        case "press":
            Press(words[1], words.Skip(2).Select(word => (object)bool.Parse(word)).ToArray());
            Engine.Frame(Step);
            break;
        case "wait":
            // Runs whole 0.02 s frames until the time is used up: wait 0.1 runs five frames, wait
            // 0.05 runs three, and the 1e-4 margin keeps float drift from adding a frame.
            for (float left = Number(words[1]); left > 1e-4f && !Engine.quit; left -= Step) Engine.Frame(Step);
            break;
        case "show":
            Show();
            break;
        case "quit":
            return;
        default:
            Console.WriteLine("unknown command: " + line);
            break;
    }
}

static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

// What a UI button or toggle does: calls the public method on the scene's object of that script.
static void Press(string target, object[] args)
{
    // The target reads Script.Method. The first component whose class name matches is used, and
    // only a public method with as many parameters as there are arguments is called.
    string[] parts = target.Split('.');
    var script = Engine.Components().FirstOrDefault(c => c.GetType().Name == parts[0]);
    var method = parts.Length == 2 ? script?.GetType().GetMethod(parts[1]) : null;
    if (method == null || method.GetParameters().Length != args.Length)
    {
        Console.WriteLine("nothing to press: " + target);
        return;
    }
    try
    {
        method.Invoke(script, args);
    }
    catch (System.Reflection.TargetInvocationException e)
    {
        // The exception thrown inside the method is logged rather than the reflection wrapper, and
        // the command loop goes on.
        Engine.Log(e.InnerException);
    }
}

static void Show()
{
    Console.WriteLine("camera: " + Camera.main?.transform.position);
    var components = Engine.Components();
    foreach (var text in components.OfType<Text>()) Console.WriteLine(text.gameObject.name + ": " + text.text);
    foreach (var tile in components.OfType<MapCube>().Where(t => t.turretGo != null))
        Console.WriteLine($"{tile.gameObject.name}: {tile.turretGo.tag} level {tile.UpgradeLevel}");
    foreach (var animator in Engine.Components(true).OfType<Animator>().Where(a => a.triggers.Count > 0))
    {
        Console.WriteLine(animator.gameObject.name + " triggers: " + string.Join(", ", animator.triggers.Distinct()));
        // Clearing means each show lists only the triggers set since the previous one.
        animator.triggers.Clear();
    }
}
