/*
 * Drives the game from text. Boot builds and opens the game, Execute turns one command into key,
 * mouse, message or frame input, and PrintScreen writes what the UI and the map show. Program
 * calls Boot once, then Execute for each input line, and PrintScreen after each line that returns
 * true. After Boot and after every command except frames, Settle runs frames until loading and
 * rendering are quiet, so the printed screen shows the finished turn.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Gamelogic.Grids2;

/// <summary>
/// The engine's part: opens the game, feeds typed commands as input, runs frames and prints what
/// the screen shows.
/// </summary>
public static class Host
{
    /// <summary>
    /// Opens the game with a seeded random generator and runs it until it waits for input.
    /// </summary>
    public static void Boot(int seed = 1)
    {
        Engine.Reset();
        // A fixed seed fixes the sequence UnityEngine.Random gives, so the same commands replay
        // the same run.
        UnityEngine.Random.InitState(seed);
        // Prefabs come first because Scenes.Register points its spawners at Prefabs.Rat,
        // Prefabs.Player and the rest, and Scenes.Boot copies Prefabs.Offers.
        Prefabs.Make();
        Scenes.Register();
        Scenes.Boot();
        Settle();
    }

    /// <summary>
    /// Runs one command (key K, hover X Y, click X Y, send OBJECT METHOD [VALUE], frames N), then
    /// frames until the renders are done. False, with a line saying why, for one it can't run.
    /// </summary>
    public static bool Execute(string line)
    {
        var words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        KeyCode key;
        int x = 0, y = 0, n;
        // A blank line is refused silently, with no reason printed.
        if (words.Length == 0)
            return false;
        // Enum.TryParse here is case-sensitive: "key Space" presses space, while "key space" falls
        // through to the unknown-command message.
        if (words[0] == "key" && words.Length == 2 && Enum.TryParse(words[1], out key))
            Engine.PressKey(key);
        else if ((words[0] == "hover" || words[0] == "click") && words.Length == 3
                 && int.TryParse(words[1], out x) && int.TryParse(words[2], out y))
        {
            // A point outside the map is refused before GameMap.Cell is indexed, and so is any
            // point when no map is loaded, as on the level screen.
            if (GameMap.instance == null || !GameMap.Contains(new GridPoint2(x, y)))
                return Refuse("No cell " + x + " " + y + " on the map.");
            Engine.MoveMouse(GameMap.Cell[new GridPoint2(x, y)].transform.position - Camera.main.transform.position);
            if (words[0] == "click")
                Engine.Click();
        }
        else if (words[0] == "send" && (words.Length == 3 || words.Length == 4))
        {
            var target = GameObject.Find(words[1]);
            if (target == null)
                return Refuse("No object named " + words[1] + ".");
            object value = null;
            // With a fourth word the text is converted first; if it can't be converted, the
            // command is refused and nothing is sent.
            if (words.Length == 4 && !TryArgument(target, words[2], words[3], out value))
                return Refuse(words[2] + " can't take " + words[3] + ".");
            if (words.Length == 3)
                target.SendMessage(words[2]);
            else
                target.SendMessage(words[2], value);
        }
        else if (words[0] == "frames" && words.Length == 2 && int.TryParse(words[1], out n))
        {
            // Exactly n frames run and Settle is skipped; a zero or negative count runs none yet
            // still returns true.
            for (int i = 0; i < n; i++)
                Engine.RunFrame();
            return true;
        }
        else
            return Refuse("Unknown command: " + line);
        Settle();
        return true;
    }

    static bool Refuse(string why)
    {
        Engine.Output.WriteLine(why);
        return false;
    }

    /// <summary>
    /// The typed value as the receiving method takes it, as a toggle or slider would pass it;
    /// false for one it can't take.
    /// </summary>
    static bool TryArgument(GameObject target, string method, string text, out object value)
    {
        // Takes the first component whose type has a one-parameter instance method of that name,
        // public or not, and reads that parameter's type.
        var parameter = target.GetComponents<MonoBehaviour>()
            .Select(b => b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            .Where(m => m != null && m.GetParameters().Length == 1)
            .Select(m => m.GetParameters()[0].ParameterType)
            .FirstOrDefault();
        try
        {
            // With no such method the raw text is sent. Invariant culture means "0.5" becomes 0.5
            // for a float parameter on any machine.
            value = parameter == null ? text : Convert.ChangeType(text, parameter, CultureInfo.InvariantCulture);
            return true;
        }
        catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException)
        {
            value = null;
            return false;
        }
    }

    /// <summary>
    /// Runs frames until no scene is loading and the render pipeline has been idle for three
    /// frames in a row.
    /// </summary>
    public static void Settle()
    {
        int idle = 0;
        // Stops after three quiet frames in a row, or after 3000 frames if the pipeline never
        // finishes, without any message.
        for (int i = 0; i < 3000 && idle < 3; i++)
        {
            Engine.RunFrame();
            var loop = TurnBasedGameLoop.instance;
            // With no turn loop, as in the boot scene or on the level screen, a frame with no
            // pending load counts as quiet.
            bool done = !Engine.LoadPending && (loop == null || loop.GetComponent<RenderPipeline>().Finished());
            idle = done ? idle + 1 : 0;
        }
    }

    public static void PrintScreen(TextWriter w)
    {
        // Blank labels are skipped and line breaks become " | ", so each label prints on one line.
        foreach (var text in UnityEngine.Object.FindObjectsOfType<Text>().Where(t => t.text != string.Empty))
            w.WriteLine("  " + text.name + ": " + text.text.Replace("\n", " | "));
        foreach (var image in UnityEngine.Object.FindObjectsOfType<Image>().Where(i => i.GetComponent<HudPip>() == null))
            w.WriteLine("  " + image.name + " shows " + (image.sprite == null ? "nothing" : image.sprite.name));
        var pips = UnityEngine.Object.FindObjectsOfType<HudPip>();
        // Groups pips by type in the order found, not by Number. PipFull prints #, and any other
        // named sprite but PipNone prints o; pips showing PipFull, PipFull, PipEmpty, PipNone
        // print "Health ##o".
        if (pips.Length > 0)
            w.WriteLine("  HUD: " + string.Join("  ", pips.GroupBy(p => p.PipType).Select(g => g.Key + " "
                + string.Concat(g.Select(p => p.GetComponent<Image>().sprite).Where(s => s != null && s.name != "PipNone").Select(s => s.name == "PipFull" ? "#" : "o")))));
        foreach (var shown in UnityEngine.Object.FindObjectsOfType<UIShowForLevel>().Where(u => u.GetComponent<SpriteRenderer>().enabled))
            w.WriteLine("  " + shown.name + ": " + shown.GetComponent<SpriteRenderer>().sprite.name);
        if (GameMap.instance == null)
            return;
        foreach (var p in GameMap.instance.Grid.Points)
        {
            var cell = GameMap.Cell[p];
            if (!cell.HasActor() && !cell.HasContents())
                continue;
            var line = "  " + p + ":";
            if (cell.HasActor())
            {
                var sprite = cell.Actor.GetComponent<SpriteRenderer>().sprite;
                // The angle is rounded and wrapped into 0 to 359; 359.6 rounds to 360 and prints
                // 0.
                line += " " + cell.Actor.name + " at " + cell.Actor.Location + " HP " + cell.Actor.HitPoints + "/" + cell.Actor.MaxHitPoints
                    + " showing " + (sprite == null ? "nothing" : sprite.name) + " facing " + (Mathf.RoundToInt(cell.Actor.transform.eulerAngles.z) % 360 + 360) % 360;
            }
            if (cell.HasContents())
                line += " lying here: " + string.Join(", ", cell.GetContents().Where(c => c != null).Select(c => c.name));
            w.WriteLine(line);
        }
        w.WriteLine("  Aimable: " + Cells(c => c.IsAimable));
        w.WriteLine("  Highlighted: " + Cells(c => c.HighLight));
        // Rows go from the top, y = 4, down to y = 0, each digit the cell colour's index in
        // Prefabs.Palette, or -1 for a colour not in it.
        w.WriteLine("  Colours by row from y=4: " + string.Join(" / ", Enumerable.Range(0, 5).Reverse().Select(y =>
            string.Concat(Enumerable.Range(0, 6).Select(x => Prefabs.Palette.IndexOf(GameMap.Cell[new GridPoint2(x, y)].Color)))))); 
    }

    static string Cells(Func<GameCell, bool> which)
    {
        return string.Join(" ", GameMap.instance.Grid.Points.Where(p => which(GameMap.Cell[p])));
    }
}
