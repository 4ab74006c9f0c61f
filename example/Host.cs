using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The example's host part, doing Unity's part for a player: it opens MainMenu, then turns each
/// command read from standard input into clicks, keys or mouse moves, each followed by frames.
/// </summary>
public static class Host
{
    public static void Main(string[] args)
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Start(args.ToList());
        string line;
        while (!Application.quitting && (line = Console.ReadLine()) != null)
        {
            Command(line);
        }
    }

    /// <summary>
    /// Registers the scenes, with the models for BasicGrid, and runs MainMenu's first frame.
    /// </summary>
    public static void Start(List<string> models)
    {
        Scenes.Register(models);
        SceneManager.LoadScene("MainMenu");
        Engine.Frame();
    }

    /// <summary>
    /// click, hover, leave NAME; set NAME VALUE; key KEY [FRAMES]; mouse DX DY [FRAMES];
    /// wait FRAMES; show. A NAME is an active object.
    /// </summary>
    public static void Command(string line)
    {
        string[] words = line.Trim().Split(' ');
        string rest = string.Join(" ", words.Skip(1));
        int frames = 1;
        try
        {
            switch (words[0])
            {
                case "show":
                    Show();
                    return;
                case "click":
                case "hover":
                case "leave":
                case "set":
                    string name = words[0] == "set" ? words[1] : rest;
                    GameObject target = Find(name);
                    if (target == null)
                    {
                        Console.WriteLine("no active object named " + name);
                        return;
                    }
                    if (words[0] == "set")
                    {
                        Set(target, string.Join(" ", words.Skip(2)));
                    }
                    else
                    {
                        Point(target, words[0]);
                    }
                    break;
                case "key":
                    Input.Press(Enum.Parse<KeyCode>(words[1], true));
                    frames = words.Length > 2 ? int.Parse(words[2]) : 1;
                    break;
                case "mouse":
                    Input.mouse = new Vector2(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture));
                    frames = words.Length > 3 ? int.Parse(words[3]) : 1;
                    break;
                case "wait":
                    frames = int.Parse(words[1]);
                    break;
                default:
                    throw new FormatException();
            }
        }
        catch (SystemException)
        {
            Console.WriteLine("not understood: " + line);
            return;
        }
        for (int i = 0; i < frames; i++)
        {
            Engine.Frame();
        }
        Input.held.Clear();
        Input.mouse = default;
    }

    /// <summary>
    /// The first active object of that name, in the order show lists them.
    /// </summary>
    public static GameObject Find(string name) => Active().Select(o => o.gameObject).FirstOrDefault(o => o.name == name);

    static IEnumerable<(GameObject gameObject, int depth)> Active(GameObject gameObject = null, int depth = 0)
    {
        if (gameObject == null)
        {
            return SceneManager.GetActiveScene().GetRootGameObjects().SelectMany(root => Active(root, 0));
        }
        if (!gameObject.activeSelf)
        {
            return Enumerable.Empty<(GameObject, int)>();
        }
        return new[] { (gameObject, depth) }.Concat(gameObject.transform.Cast<Transform>().SelectMany(child => Active(child.gameObject, depth + 1)));
    }

    /// <summary>
    /// The pointer enters, and clicks a button, or leaves.
    /// </summary>
    static void Point(GameObject target, string action)
    {
        var eventData = new PointerEventData();
        foreach (Component handler in target.GetComponents<Component>())
        {
            if (action == "leave" && handler is IPointerExitHandler exit)
            {
                Engine.Run(() => exit.OnPointerExit(eventData));
            }
            else if (action != "leave" && handler is IPointerEnterHandler enter)
            {
                Engine.Run(() => enter.OnPointerEnter(eventData));
            }
        }
        if (action == "click")
        {
            Engine.Run(() => target.GetComponent<Button>()?.onClick.Invoke());
        }
    }

    /// <summary>
    /// The text of an input field, the value of a dropdown or of a scrollbar.
    /// </summary>
    static void Set(GameObject target, string value)
    {
        if (target.GetComponent<TMP_InputField>() is TMP_InputField field)
        {
            field.text = value;
        }
        else if (target.GetComponent<TMP_Dropdown>() is TMP_Dropdown dropdown)
        {
            dropdown.value = int.Parse(value);
        }
        else
        {
            float number = float.Parse(value, CultureInfo.InvariantCulture);
            Engine.Run(() => target.GetComponent<Scrollbar>().value = number);
        }
    }

    /// <summary>
    /// The scene, the cursor, and each active object under its parent, with what a player sees.
    /// </summary>
    static void Show()
    {
        Console.WriteLine("scene " + SceneManager.GetActiveScene().name + ", cursor " + Cursor.lockState + (Cursor.visible ? " shown" : " hidden"));
        foreach ((GameObject gameObject, int depth) in Active())
        {
            Console.WriteLine(new string(' ', 2 * depth) + gameObject.name + string.Concat(gameObject.GetComponents<Component>().Select(Describe)));
        }
    }

    static string Describe(Component component) => component switch
    {
        TMP_InputField field => " input \"" + field.text + "\"",
        TMP_Text text => " \"" + text.text + "\" face " + text.fontMaterial.GetColor(ShaderUtilities.ID_FaceColor) + " outline " + text.fontMaterial.GetColor(ShaderUtilities.ID_OutlineColor) + " width " + text.outlineWidth,
        TMP_Dropdown dropdown => " options " + string.Join(", ", dropdown.options.Select((o, i) => i == dropdown.value ? "[" + o.text + "]" : o.text)),
        Scrollbar scrollbar => " value " + scrollbar.value,
        Image image => " sprite " + image.sprite?.name + " colour " + image.color,
        RectTransform rect => " anchors " + rect.anchorMin + " " + rect.anchorMax,
        Transform transform => " position " + transform.position + " rotation " + transform.localEulerAngles + " scale " + transform.localScale,
        MeshFilter filter when filter.mesh != null => " mesh " + filter.mesh.vertices.Length + " vertices " + filter.mesh.triangles.Length / 3 + " triangles",
        AudioSource source when source.isPlaying => " playing",
        _ => ""
    };
}
