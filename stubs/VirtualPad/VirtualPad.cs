// VirtualPad: a stand-in for an Xbox 360 controller device.
// Why: Blur Ball reads only Xbox 360 pads (GamePad.GetState), and the machines it is built, run and
// tested on have no pad, no /dev/input and no /dev/uinput. So, inside the game's own process, this
// attaches SDL virtual joysticks that SDL and MonoGame take for Xbox 360 pads (vendor 045e, product
// 028e), binding to the libSDL2 that MonoGame has already loaded, and presses their buttons from a
// script or from code. The game is not changed.
//
// As a .NET startup hook, set on the game's command line only (every .NET process loads the hook):
//   DOTNET_STARTUP_HOOKS=/abs/path/VirtualPad.dll VIRTUALPAD_SCRIPT=presses.txt ./BlurBall
//   VIRTUALPAD_SCRIPT  file of commands; unset or "-": standard input (type them while the game runs)
//   VIRTUALPAD_PADS    pads attached at start (default 1); pad 1 = PlayerIndex.One, 2 = Two, ...
// The script starts once the game has opened the pads. One command a line; names ignore case;
// '#' starts a comment; blank lines are skipped; a bad line is reported on stderr and skipped:
//   A              tap: press, hold 100 ms (and at least 2 game frames), release, wait 2 frames
//   A 500          tap holding 500 ms;   LB+RB   several buttons at once (in hold/release too)
//   hold A         press and keep pressed;   release A   let go;   release   let go of everything
//                  (hold and release then wait 2 game frames, so back-to-back changes are all seen)
//   wait 500       sleep 500 ms
//   pad 2 A        any of the above on pad 2 (else pad 1); naming pad N attaches pads up to N
//   buttons: A B X Y Start Back Guide LB RB LT RT LS RS (stick clicks), Up Down Left Right (D-pad),
//            LS-Up LS-Down LS-Left LS-Right (left stick pushed fully), RS-Up RS-Down RS-Left RS-Right
// From code (tests, no hook), once the Game exists (its constructor starts SDL): VirtualPad.Attach(n);
// then let the game pump SDL events (Game.Run does before every frame; Game.RunOneFrame does not,
// so call VirtualPad.PumpEvents(game) on the game thread before each RunOneFrame); Press/Release
// between frames show in the next frame. Tap and WaitFrames sleep: never call them on the game thread.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;

internal class StartupHook
{
    public static void Initialize() =>
        new Thread(VirtualPad.RunHook) { IsBackground = true, Name = "VirtualPad" }.Start();
}

public static unsafe class VirtualPad
{
    sealed class Pad { public IntPtr Joy; public int Id; public string Mapping; public long Frames, LastPoll; public GCHandle Self;
                       public Dictionary<string, string> Map = new(); public List<string> Held = new(); }
    [StructLayout(LayoutKind.Sequential)]
    struct Desc { public ushort Version, Type, Axes, Buttons, Hats, Vendor, Product, Padding; public uint ButtonMask, AxisMask;
                  public IntPtr Name, UserData, Update, SetPlayerIndex, Rumble, RumbleTriggers, SetLED, SendEffect; }

    static readonly List<Pad> pads = new();
    // Our name -> SDL game controller element, and for stick directions the sign in SDL (+y is down).
    static readonly Dictionary<string, (string key, int dir)> names = new(StringComparer.OrdinalIgnoreCase)
    {
        ["A"] = ("a", 0), ["B"] = ("b", 0), ["X"] = ("x", 0), ["Y"] = ("y", 0), ["Start"] = ("start", 0),
        ["Back"] = ("back", 0), ["Guide"] = ("guide", 0), ["LB"] = ("leftshoulder", 0), ["RB"] = ("rightshoulder", 0),
        ["LS"] = ("leftstick", 0), ["RS"] = ("rightstick", 0), ["LT"] = ("lefttrigger", 0), ["RT"] = ("righttrigger", 0),
        ["Up"] = ("dpup", 0), ["Down"] = ("dpdown", 0), ["Left"] = ("dpleft", 0), ["Right"] = ("dpright", 0),
        ["LS-Up"] = ("lefty", -1), ["LS-Down"] = ("lefty", 1), ["LS-Left"] = ("leftx", -1), ["LS-Right"] = ("leftx", 1),
        ["RS-Up"] = ("righty", -1), ["RS-Down"] = ("righty", 1), ["RS-Left"] = ("rightx", -1), ["RS-Right"] = ("rightx", 1),
    };

    const uint InitJoystick = 0x200, InitGameController = 0x2000;
    static IntPtr sdl;
    static delegate* unmanaged<uint, uint> WasInit;
    static delegate* unmanaged<Desc*, int> AttachVirtualEx;
    static delegate* unmanaged<int, int> DetachVirtual, DeviceInstanceID;
    static delegate* unmanaged<int, IntPtr> JoystickOpen, FromInstanceID, ControllerFromInstanceID, MappingForDeviceIndex;
    static delegate* unmanaged<IntPtr, int> InstanceID;
    static delegate* unmanaged<IntPtr, void> JoystickClose, Free;
    static delegate* unmanaged<int> NumJoysticks;
    static delegate* unmanaged<IntPtr> GetError;
    static delegate* unmanaged<IntPtr, int, short, int> SetAxis;
    static delegate* unmanaged<IntPtr, int, byte, int> SetButton, SetHat;

    [DllImport("libc.so.6")] static extern IntPtr dlopen(string file, int flags);

    // Binds to the libSDL2 already in the process (RTLD_LAZY|RTLD_NOLOAD: never loads a second copy).
    static bool Bind()
    {
        if (sdl != IntPtr.Zero) return true;
        IntPtr h = dlopen("libSDL2-2.0.so.0", 5);
        if (h == IntPtr.Zero)
            foreach (var line in File.ReadLines("/proc/self/maps"))
                if (line.Contains("libSDL2") && (h = dlopen(line.Substring(line.IndexOf('/')), 5)) != IntPtr.Zero) break;
        if (h == IntPtr.Zero) return false;
        IntPtr F(string name) => NativeLibrary.GetExport(h, name);
        WasInit = (delegate* unmanaged<uint, uint>)F("SDL_WasInit");
        AttachVirtualEx = (delegate* unmanaged<Desc*, int>)F("SDL_JoystickAttachVirtualEx");
        DetachVirtual = (delegate* unmanaged<int, int>)F("SDL_JoystickDetachVirtual");
        DeviceInstanceID = (delegate* unmanaged<int, int>)F("SDL_JoystickGetDeviceInstanceID");
        JoystickOpen = (delegate* unmanaged<int, IntPtr>)F("SDL_JoystickOpen");
        FromInstanceID = (delegate* unmanaged<int, IntPtr>)F("SDL_JoystickFromInstanceID");
        ControllerFromInstanceID = (delegate* unmanaged<int, IntPtr>)F("SDL_GameControllerFromInstanceID");
        MappingForDeviceIndex = (delegate* unmanaged<int, IntPtr>)F("SDL_GameControllerMappingForDeviceIndex");
        InstanceID = (delegate* unmanaged<IntPtr, int>)F("SDL_JoystickInstanceID");
        JoystickClose = (delegate* unmanaged<IntPtr, void>)F("SDL_JoystickClose");
        Free = (delegate* unmanaged<IntPtr, void>)F("SDL_free");
        NumJoysticks = (delegate* unmanaged<int>)F("SDL_NumJoysticks");
        GetError = (delegate* unmanaged<IntPtr>)F("SDL_GetError");
        SetAxis = (delegate* unmanaged<IntPtr, int, short, int>)F("SDL_JoystickSetVirtualAxis");
        SetButton = (delegate* unmanaged<IntPtr, int, byte, int>)F("SDL_JoystickSetVirtualButton");
        SetHat = (delegate* unmanaged<IntPtr, int, byte, int>)F("SDL_JoystickSetVirtualHat");
        sdl = h;
        return true;
    }

    static bool SdlUp() => Bind() && WasInit(InitGameController) != 0;

    /// <summary>Waits (timeoutMs -1: for ever) until the game's SDL has its game controller subsystem up.</summary>
    public static bool WaitForSdl(int timeoutMs)
    {
        for (var t = Environment.TickCount64; ; Thread.Sleep(20))
        {
            lock (pads) if (SdlUp()) return true;
            if (timeoutMs >= 0 && Environment.TickCount64 - t > timeoutMs) return false;
        }
    }

    /// <summary>Number of pads attached (pad numbers are 1..Count).</summary>
    public static int Count { get { lock (pads) return pads.Count; } }

    /// <summary>Attaches pads until <paramref name="count"/> are attached (pads gone with an SDL_Quit are forgotten first).
    /// Any thread. The game connects them (GamePad.GetState(...).IsConnected) when it next pumps SDL events.</summary>
    public static void Attach(int count)
    {
        lock (pads)
        {
            if (!SdlUp()) throw new InvalidOperationException("SDL's game controller subsystem is not up yet (create the Game first)");
            foreach (var p in pads.FindAll(p => WasInit(InitJoystick) == 0 || FromInstanceID(p.Id) != p.Joy)) { p.Self.Free(); pads.Remove(p); }
            while (pads.Count < count)
            {
                var p = new Pad();
                p.Self = GCHandle.Alloc(p);
                // Not "Xbox ..." as a name: SDL would then give the pad its XInput layout (triggers on axes 2 and 5) yet
                // record axes 4 and 5 as resting at -32768, so the right stick jumps up when the pad is detached.
                IntPtr name = Marshal.StringToHGlobalAnsi("VirtualPad");
                var d = new Desc { Version = 1, Type = 1 /* GAMECONTROLLER */, Axes = 6, Buttons = 15, Hats = 1, Vendor = 0x045e, Product = 0x028e,
                                   Name = name, UserData = GCHandle.ToIntPtr(p.Self), Update = (IntPtr)(delegate* unmanaged<IntPtr, void>)&OnUpdate };
                int index = AttachVirtualEx(&d);
                Marshal.FreeHGlobal(name);
                if (index < 0) { p.Self.Free(); throw new InvalidOperationException("SDL_JoystickAttachVirtualEx: " + Marshal.PtrToStringUTF8(GetError())); }
                IntPtr m = MappingForDeviceIndex(index);
                p.Mapping = Marshal.PtrToStringUTF8(m) ?? "";
                if (m != IntPtr.Zero) Free(m);
                foreach (var part in p.Mapping.Split(',')) if (part.IndexOf(':') is int c and > 0) p.Map[part[..c]] = part[(c + 1)..];
                p.Joy = JoystickOpen(index);
                p.Id = InstanceID(p.Joy);
                pads.Add(p);
                Apply(p); // every axis to neutral: SDL starts them at 0, which is half a trigger when it spans the full range
                Console.Error.WriteLine($"VirtualPad: pad {pads.Count} attached, SDL mapping: {p.Mapping}");
            }
        }
    }

    /// <summary>Detaches every pad (the game sees them disconnect at its next event pump).</summary>
    public static void Detach()
    {
        lock (pads)
        {
            if (SdlUp())
                foreach (var p in pads)
                    if (FromInstanceID(p.Id) == p.Joy)
                    {
                        for (int i = 0; i < NumJoysticks(); i++) if (DeviceInstanceID(i) == p.Id) { DetachVirtual(i); break; }
                        JoystickClose(p.Joy);
                    }
            foreach (var p in pads) p.Self.Free();
            pads.Clear();
        }
    }

    public static void Press(int pad, string buttons) => Change(pad, buttons, true);
    public static void Release(int pad, string buttons) => Change(pad, buttons, false);
    public static void ReleaseAll(int pad) { lock (pads) { var p = Get(pad); p.Held.Clear(); Apply(p); } }

    /// <summary>Press, hold holdMs and at least 2 game frames, release, wait 2 frames. Sleeps: not on the game thread.</summary>
    public static void Tap(int pad, string buttons, int holdMs = 100)
    {
        Press(pad, buttons); Thread.Sleep(holdMs); WaitFrames(pad, 2);
        Release(pad, buttons); WaitFrames(pad, 2);
    }

    /// <summary>How many frames the game has polled this pad in (SDL event pumps, under Game.Run one a frame).</summary>
    public static long Frames(int pad) { lock (pads) return Interlocked.Read(ref Get(pad).Frames); }

    /// <summary>Waits until the game has polled the pad <paramref name="frames"/> more times; false on timeout.</summary>
    public static bool WaitFrames(int pad, int frames, int timeoutMs = 10000)
    {
        long target = Frames(pad) + frames;
        for (var t = Environment.TickCount64; Frames(pad) < target; Thread.Sleep(2))
            if (Environment.TickCount64 - t > timeoutMs) { Console.Error.WriteLine($"VirtualPad: the game has not polled pad {pad} for {timeoutMs} ms"); return false; }
        return true;
    }

    /// <summary>Waits until the game has opened the pad as a game controller (MonoGame: IsConnected); false on timeout.</summary>
    public static bool WaitUntilOpened(int pad, int timeoutMs = 10000)
    {
        for (var t = Environment.TickCount64; Environment.TickCount64 - t <= timeoutMs; Thread.Sleep(5))
            lock (pads) if (ControllerFromInstanceID(Get(pad).Id) != IntPtr.Zero) return true;
        return false;
    }

    /// <summary>The SDL game controller mapping the pad got ("guid,name,a:b0,b:b1,...").</summary>
    public static string Mapping(int pad) { lock (pads) return Get(pad).Mapping; }

    /// <summary>Runs MonoGame's SDL event loop once on the calling (game) thread, as Game.Run does before every
    /// frame and Game.RunOneFrame does not: needed there for pads to connect and presses to show.</summary>
    public static void PumpEvents(object game)
    {
        const BindingFlags any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        FieldInfo f = null;
        for (var t = game.GetType(); f == null && t != null; t = t.BaseType) f = t.GetField("Platform", any);
        object platform = f?.GetValue(game) ?? throw new ArgumentException("not a MonoGame Game with a platform", nameof(game));
        (platform.GetType().GetMethod("SdlRunLoop", any) ?? throw new ArgumentException("not MonoGame's SDL platform")).Invoke(platform, null);
    }

    /// <summary>Runs script commands (format at the top of this file) until the reader ends.</summary>
    public static void RunScript(TextReader script)
    {
        int n = 0;
        for (string line; (line = script.ReadLine()) != null; )
        {
            n++;
            try { RunCommand(line); }
            catch (Exception e) when (e is ArgumentException or InvalidOperationException)
            { Console.Error.WriteLine($"VirtualPad: line {n}: {e.Message}; skipped: {line.Trim()}"); }
        }
    }

    /// <summary>Runs one script command; throws ArgumentException for a bad one.</summary>
    public static void RunCommand(string line)
    {
        var t = line.Split('#')[0].Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (t.Length == 0) return;
        int pad = 1, i = 0, ms = 100;
        if (t[0].Equals("pad", StringComparison.OrdinalIgnoreCase))
        {
            if (t.Length < 3 || !int.TryParse(t[1], out pad) || pad < 1 || pad > 16) throw new ArgumentException("expected: pad N COMMAND (N 1..16)");
            i = 2;
        }
        string verb = t[i].ToLowerInvariant();
        var args = t[(i + 1)..];
        if (verb == "wait")
        {
            if (args.Length != 1 || !int.TryParse(args[0], out ms) || ms < 0) throw new ArgumentException("expected: wait MS");
            Thread.Sleep(ms);
            return;
        }
        bool tap = verb != "hold" && verb != "release";
        string buttons = tap ? t[i] : args.Length == 1 ? args[0] : "";
        foreach (var b in Split(buttons)) if (!names.ContainsKey(b)) throw new ArgumentException($"unknown button '{b}'");
        if (tap ? args.Length > 1 || args.Length == 1 && (!int.TryParse(args[0], out ms) || ms < 0) : args.Length > 1 || verb == "hold" && args.Length == 0)
            throw new ArgumentException("expected: BUTTON [MS], hold BUTTON, release [BUTTON] or wait MS");
        if (pad > Count) { Attach(pad); WaitUntilOpened(pad); }
        if (tap) Tap(pad, buttons, ms);
        else
        {
            if (verb == "hold") Press(pad, buttons); else if (buttons == "") ReleaseAll(pad); else Release(pad, buttons);
            WaitFrames(pad, 2);
        }
    }

    internal static void RunHook()
    {
        try
        {
            if (!WaitForSdl(10000)) { Console.Error.WriteLine("VirtualPad: waiting for the game to start SDL's game controller subsystem"); WaitForSdl(-1); }
            int n = int.TryParse(Environment.GetEnvironmentVariable("VIRTUALPAD_PADS"), out int v) ? v : 1;
            Attach(n);
            for (int i = 1; i <= n; i++) if (!WaitUntilOpened(i)) Console.Error.WriteLine($"VirtualPad: the game has not opened pad {i} yet");
            string path = Environment.GetEnvironmentVariable("VIRTUALPAD_SCRIPT");
            RunScript(string.IsNullOrEmpty(path) || path == "-" ? Console.In : File.OpenText(path));
        }
        catch (Exception e) { Console.Error.WriteLine("VirtualPad: " + e); }
    }

    // SDL calls it on the game thread at every event pump. MonoGame pumps once per SDL_PollEvent, so a frame that
    // has events to read pumps several times in a row: polls less than 1 ms apart count as one frame.
    [UnmanagedCallersOnly]
    static void OnUpdate(IntPtr self)
    {
        if (GCHandle.FromIntPtr(self).Target is not Pad p) return;
        long now = Stopwatch.GetTimestamp();
        if (now - p.LastPoll > Stopwatch.Frequency / 1000) Interlocked.Increment(ref p.Frames);
        p.LastPoll = now;
    }

    static Pad Get(int pad)
    {
        if (pad < 1 || pad > pads.Count) throw new ArgumentException($"pad {pad} is not attached ({pads.Count} are)");
        var p = pads[pad - 1];
        if (!SdlUp() || FromInstanceID(p.Id) != p.Joy) throw new InvalidOperationException($"pad {pad} is gone (SDL was shut down): Attach again");
        return p;
    }

    static string[] Split(string buttons) => buttons.Split('+', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);

    static void Change(int pad, string buttons, bool down)
    {
        lock (pads)
        {
            var p = Get(pad);
            var list = Split(buttons);
            if (list.Length == 0) throw new ArgumentException("no button named");
            foreach (var b in list)
                if (!Resolve(p, b, out _, out _, out _, out _))
                    throw new ArgumentException(names.ContainsKey(b) ? $"pad {pad}'s SDL mapping has no '{names[b].key}'" : $"unknown button '{b}'");
            foreach (var b in list) { p.Held.Remove(b.ToLowerInvariant()); if (down) p.Held.Add(b.ToLowerInvariant()); }
            Apply(p);
        }
    }

    static bool IsStick(string key) => key.TrimStart('+', '-') is "leftx" or "lefty" or "rightx" or "righty";

    static bool Resolve(Pad p, string name, out char kind, out int index, out int value, out short neutral)
    {
        kind = '?'; index = value = neutral = 0;
        return names.TryGetValue(name, out var n)
            && (p.Map.TryGetValue(n.key, out var src) || n.dir != 0 && p.Map.TryGetValue((n.dir > 0 ? "+" : "-") + n.key, out src))
            && Parse(src, n.dir, out kind, out index, out value, out neutral);
    }

    // One SDL mapping input: "b3" button, "h0.4" hat 0 bit 4, "a2" axis (full range), "+a2"/"-a2" half axis, "~" inverted.
    // value: 1 for a button, the bit for a hat, the pressed position for an axis. dir: the stick direction wanted,
    // 0 for a trigger or button output (whose released position of a full-range axis is the axis' minimum).
    static bool Parse(string src, int dir, out char kind, out int index, out int value, out short neutral)
    {
        bool inv = src.EndsWith('~');
        int half = src.StartsWith('+') ? 1 : src.StartsWith('-') ? -1 : 0;
        src = src.TrimEnd('~').TrimStart('+', '-');
        kind = src.Length > 1 ? src[0] : '?';
        var parts = src.Length > 1 ? src[1..].Split('.') : new[] { "" };
        value = kind == 'h' && parts.Length == 2 && int.TryParse(parts[1], out int bit) ? bit : 1;
        neutral = 0;
        if (kind == 'a')
        {
            value = ((half != 0 ? half : dir != 0 ? dir : 1) > 0) != inv ? 32767 : -32768;
            if (half == 0 && dir == 0) neutral = (short)(inv ? 32767 : -32768);
        }
        return int.TryParse(parts[0], out index) && kind is 'a' or 'b' or 'h';
    }

    static void Apply(Pad p)
    {
        var axes = new short[6]; var buttons = new byte[15]; byte hat = 0;
        foreach (var (key, src) in p.Map)
            if (Parse(src, IsStick(key) ? 1 : 0, out char k, out int i, out _, out short n) && k == 'a' && i < 6) axes[i] = n;
        foreach (var name in p.Held)
            if (Resolve(p, name, out char k, out int i, out int v, out _))
                if (k == 'a' && i < 6) axes[i] = (short)v; else if (k == 'b' && i < 15) buttons[i] = 1; else if (k == 'h' && i == 0) hat |= (byte)v;
        for (int i = 0; i < 6; i++) SetAxis(p.Joy, i, axes[i]);
        for (int i = 0; i < 15; i++) SetButton(p.Joy, i, buttons[i]);
        SetHat(p.Joy, 0, hat);
    }
}
