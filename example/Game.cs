// The host's part of the engine and the editor: loads scenes, runs frames, hands over the player's
// clicks, keys and button presses, and shows what the scripts did.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Game
{
    static readonly Assembly[] assemblies = { typeof(ApplicationModel).Assembly, typeof(GameObject).Assembly };

    public static void Execute(string line)
    {
        List<string> words = Regex.Matches(line, "\"([^\"]*)\"|(\\S+)").Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Value).ToList();
        string command = words[0], name = words.Count > 1 ? words[1] : "";
        try
        {
            switch (command)
            {
                case "load": Load(name); break;
                case "frames": Frames(int.Parse(name)); break;
                case "click": Click(name); break;
                case "key": Input.Press(Enum.Parse<KeyCode>(name)); Frames(1); break;
                case "mouse": Input.Move(Number(name), Number(words[2])); Frames(1); break;
                case "send": Send(name, words[2], words.Skip(3).ToList()); break;
                case "show": Show(name); break;
                case "prefs": foreach (var p in PlayerPrefs.All) Console.WriteLine($"{p.Key} = {Text(p.Value)}"); break;
                case "set": Set(name, words[2]); break;
                default: Console.WriteLine("unknown command: " + command); break;
            }
        }
        catch (NotFound e) { Console.WriteLine(e.Message); }
        catch (Exception e) { Console.WriteLine("Exception: " + (e.InnerException ?? e).Message); }
    }

    class NotFound : Exception { public NotFound(string what) : base("not found: " + what) { } }

    static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    public static void Load(string scene)
    {
        if (!Scenes.Has(scene)) throw new NotFound("scene " + scene);
        Engine.NewScene(scene);
        Scenes.Build(scene);
        Console.WriteLine("loaded " + scene);
    }

    public static void Frames(int n)
    {
        for (int i = 0; i < n; i++)
        {
            Engine.Frame();
            if (Engine.LevelToLoad != null) Load(Engine.LevelToLoad);
        }
    }

    // The object of that name in the current scene, an active one first.
    public static GameObject Object(string name) =>
        Engine.Objects.Where(g => g.name == name).OrderBy(g => !g.activeInHierarchy).FirstOrDefault() ?? throw new NotFound(name);

    // A class, where no object of the current scene has that name.
    static Type Class(string name) => Engine.Objects.Any(g => g.name == name) ? null : assemblies.Select(a => a.GetType(name)).FirstOrDefault(t => t != null);

    // A left click on the middle of the object's collider, seen through the main camera.
    static void Click(string name)
    {
        BoxCollider box = Object(name).GetComponent<BoxCollider>() ?? throw new NotFound("collider on " + name);
        Transform eye = Camera.main.transform;
        Vector3 p = Quaternion.Inverse(eye.rotation) * (box.transform.position + box.center - eye.position);
        float tan = (float)Math.Tan(Math.PI / 6), aspect = (float)Screen.width / Screen.height;
        Vector3 screen = new Vector3((p.x / p.z / tan / aspect + 1) / 2 * Screen.width, (p.y / p.z / tan + 1) / 2 * Screen.height, 0);
        if (p.z <= 0 || screen.x < 0 || screen.y < 0 || screen.x > Screen.width || screen.y > Screen.height)
        {
            Console.WriteLine(name + " is out of view");
            return;
        }
        Input.Press(0, screen);
        Frames(1);
        Console.WriteLine($"clicked {name} at {screen}");
    }

    // What a button, a trigger or a caller does: calls the method with the words turned into its parameters.
    static void Send(string target, string method, List<string> args)
    {
        Type type = Class(target);
        IEnumerable<(object on, MethodInfo m)> candidates = type != null
            ? type.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static).Select(m => ((object)null, m))
            : Object(target).GetComponents<Component>()
                .SelectMany(c => c.GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).Select(m => ((object)c, m)));
        foreach (var (on, m) in candidates.Where(c => c.m.Name == method))
        {
            object[] values = Arguments(m.GetParameters(), args);
            if (values == null) continue;
            object result = m.Invoke(on, values);
            Console.WriteLine(m.ReturnType == typeof(void) ? $"sent {method} to {target}" : $"{method} = {Text(result)}");
            if (Engine.LevelToLoad != null) Load(Engine.LevelToLoad);
            return;
        }
        throw new NotFound($"{method}({string.Join(" ", args)}) on {target}");
    }

    static object[] Arguments(ParameterInfo[] parameters, List<string> words)
    {
        var values = new List<object>();
        int next = 0;
        foreach (ParameterInfo p in parameters)
        {
            int take = p.ParameterType == typeof(Vector3) || p.ParameterType == typeof(Quaternion) ? 3 : 1;
            if (next + take > words.Count)
            {
                if (!p.HasDefaultValue) return null;
                values.Add(p.DefaultValue);
                continue;
            }
            values.Add(Value(p.ParameterType, words.Skip(next).Take(take).ToArray()));
            next += take;
        }
        return next == words.Count ? values.ToArray() : null;
    }

    static object Value(Type type, params string[] words)
    {
        string word = words[0];
        if (type == typeof(string)) return word;
        if (type == typeof(Vector3)) return new Vector3(Number(words[0]), Number(words[1]), Number(words[2]));
        if (type == typeof(Quaternion)) return Quaternion.Euler(Number(words[0]), Number(words[1]), Number(words[2]));
        if (type.IsEnum) return Enum.Parse(type, word);
        if (type == typeof(Collision)) return new Collision(Object(word).GetComponent<Collider>());
        if (type == typeof(GameObject)) return Object(word);
        if (typeof(Component).IsAssignableFrom(type)) return Object(word).GetComponents<Component>().FirstOrDefault(type.IsInstanceOfType);
        if (typeof(Delegate).IsAssignableFrom(type)) return Delegate.CreateDelegate(type, typeof(Console).GetMethod("WriteLine", new[] { typeof(string) }));
        return Convert.ChangeType(word, type, CultureInfo.InvariantCulture);
    }

    // The Inspector: a value on one of an object's components, or a class's static field.
    static void Set(string path, string value)
    {
        int dot = path.LastIndexOf('.');
        string target = path.Substring(0, dot), member = path.Substring(dot + 1);
        Type type = Class(target);
        object on = null;
        MemberInfo info;
        if (type != null) info = type.GetField(member, BindingFlags.Public | BindingFlags.Static);
        else
        {
            on = Object(target).GetComponents<Component>().FirstOrDefault(c => Member(c.GetType(), member) != null) ?? (object)Object(target);
            info = Member(on.GetType(), member);
        }
        if (info is FieldInfo f) f.SetValue(on, Value(f.FieldType, value.Split(',')));
        else if (info is PropertyInfo p) p.SetValue(on, Value(p.PropertyType, value.Split(',')));
        else throw new NotFound(path);
        Console.WriteLine($"{path} = {value}");
    }

    static MemberInfo Member(Type type, string name) =>
        (MemberInfo)type.GetField(name) ?? type.GetProperty(name);

    static void Show(string name)
    {
        Type type = Class(name);
        if (type != null)
        {
            foreach (FieldInfo f in type.GetFields(BindingFlags.Public | BindingFlags.Static)) Console.WriteLine($"{name}.{f.Name} = {Text(f.GetValue(null))}");
            return;
        }
        GameObject g = Object(name);
        Console.WriteLine($"{name}: active={g.activeSelf} position={g.transform.position} rotation={g.transform.localEulerAngles}");
        foreach (Component c in g.GetComponents<Component>())
        {
            var values = c.GetType().GetFields().Where(f => !f.IsStatic).Select(f => (f.Name, v: f.GetValue(c)))
                .Concat(c.GetType().GetProperties(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
                    .Where(p => (p.GetMethod.IsPublic || p.PropertyType == typeof(Material)) && p.DeclaringType != typeof(Component) && p.DeclaringType != typeof(Object) && p.GetIndexParameters().Length == 0)
                    .Select(p => (p.Name, v: p.GetValue(c))))
                .Where(x => x.v == null || x.v is string || x.v.GetType().IsValueType || x.v is Object)
                .Select(x => $"{x.Name}={Text(x.v)}");
            Console.WriteLine($"  {c.GetType().Name}: {string.Join(", ", values)}");
        }
    }

    static string Text(object v) => v switch
    {
        null => "null",
        float f => f.ToString(CultureInfo.InvariantCulture),
        Material m when m => $"{m.name} {{color={m.color}, mainTexture={Text(m.mainTexture)}{string.Concat(m.GetTexturePropertyNames().Select(t => $", {t}={Text(m.GetTexture(t))}"))}}}",
        Object o => o ? o.name : "null",
        _ => v.ToString()
    };
}
