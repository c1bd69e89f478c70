// The host's part: a builder for each scene name, making the objects that its scripts find by name or
// hold in public fields, blank, with the components those scripts use.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Registers one builder per scene name with Engine, and each builder creates that scene's objects
/// blank, with the components and public-field links its script reads. Add wraps every builder so
/// the scene's name is printed first. The builders share helpers: Controller makes the root whose
/// child 1 is the loading page, Make creates, parents and places an object, and Item, Sound, Effect
/// and Layer are Make with fixed component sets. Register must run before Engine.Load, because Load
/// runs the builder found under that name in the table Register fills.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		Add("splash", () => Controller("splashobject").AddComponent<splashscript>());
		Add("mainpage", MainPage);
		// The lambda's body is just the assignment, so the builder wires clk and returns nothing,
		// as Action needs.
		Add("selectionscene", () => Controller("selectionobject").AddComponent<selectionscript>().clk = Sound("clk"));
		Add("cakescene", CakeScene);
		Add("ovenscene", OvenScene);
		Add("burgerscene", BurgerScene);
		Add("finalscene", FinalScene);
	}

	static void Add(string name, Action build)
	{
		Engine.Scene(name, () => {
			// Printed before build, so this line comes ahead of anything the new objects print.
			Console.WriteLine("scene " + name);
			build();
		});
	}

	/// <summary>The scene's controller: child 0, then child 1, the loading child with its "bar".</summary>
	static GameObject Controller(string name)
	{
		var controller = new GameObject(name);
		// Creation order fixes child order: background is child 0 and the loading page child 1,
		// the index the scene scripts pass to GetChild to hide it in Start and show it on a
		// choice.
		Make("background", 0f, 0f, controller);
		var loadingChild = Make("loadingpage", 0f, 0f, controller);
		loadingChild.AddComponent<loading>();
		Make("bar", 0f, -3f, loadingChild, typeof(Image));
		return controller;
	}

	static GameObject Make(string name, float x, float y, GameObject parent = null, params Type[] components)
	{
		var made = new GameObject(name);
		// The parent goes on before the position. The parent setter keeps the world position, and
		// the position setter then divides the offset by the parent's scale, so x and y stay world
		// coordinates.
		made.transform.parent = parent?.transform;
		made.transform.position = new Vector2(x, y);
		// AddComponent first adds any type named by a RequireComponent attribute that the object
		// lacks.
		foreach (var type in components) made.AddComponent(type);
		return made;
	}

	/// <summary>A draggable item's parts: a collider to press, and a renderer.</summary>
	static GameObject Item(string name, float x, float y, GameObject parent = null, params Type[] components)
	{
		// A pointer press only counts if the object has an enabled BoxCollider, which is why every
		// item gets one, ahead of its extra components.
		return Make(name, x, y, parent, new[] { typeof(BoxCollider), typeof(MeshRenderer) }.Concat(components).ToArray());
	}

	/// <summary>
	/// Sound and Effect make a root object at the origin and return the part that a script field
	/// holds.
	/// </summary>
	static AudioSource Sound(string name) => Make(name, 0f, 0f, null, typeof(AudioSource)).GetComponent<AudioSource>();

	static ParticleSystem Effect(string name) => Make(name, 0f, 0f, null, typeof(ParticleSystem)).GetComponent<ParticleSystem>();

	static GameObject Layer(string name, float x, float y, GameObject parent = null) => Make(name, x, y, parent, typeof(tk2dSprite), typeof(MeshRenderer));

	static void MainPage()
	{
		var page = Controller("mainobject").AddComponent<mainpage>();
		page.cmp = Sound("cmp");
		page.clk = Sound("clk");
		page.efct = Effect("efct");
		page.pwr = Effect("pwr");
		Sound("bgsound");
		Make("girl", 6f, -0.11f);
		Make("text", 0f, 2.5f);
		Make("Play", 0f, -1.5f);
	}

	static void CakeScene()
	{
		var cake = Controller("cakeobject").AddComponent<cakemixing>();
		var bowl = Make("bowl", -0.35f, -1.75f);
		// With the bowl at (-0.35, -1.75) and a scale of 1, each layer ends up at local (0, 0)
		// under it.
		cake.s_lr = Layer("s_lr", -0.35f, -1.75f, bowl);
		cake.f_lr = Layer("f_lr", -0.35f, -1.75f, bowl);
		cake.mlyr = Layer("mlyr", -0.35f, -1.75f, bowl);
		cake.mixtr = Layer("mixtr", -0.35f, -1.75f, bowl);
		cake.slyer = Layer("slyer", -0.35f, -1.75f, bowl);
		cake.msplsh = Make("msplsh", -0.35f, -1.2f, null, typeof(MeshRenderer), typeof(tk2dSpriteAnimator));
		Layer("b_egg", -0.35f, -1.75f, bowl);
		Make("brk_egg", 0.3f, -1.2f, null, typeof(MeshRenderer));
		Make("e_peal", 0.3f, -1.2f, null, typeof(MeshRenderer));
		Make("y_egg", -0.42f, -0.79f, null, typeof(MeshRenderer));

		cake.sugr = Item("sugar", 8f, -1.88f);
		Make("psugr", 8f, -1.5f, cake.sugr, typeof(ParticleSystem));
		cake.flr = Item("flour", 8f, -1.83f);
		Make("pflr", 8f, -1.5f, cake.flr, typeof(ParticleSystem));
		cake.buter = Make("buter", 8f, -2.47f);
		cake.btr = Item("butter", 8.4f, -2.1f, cake.buter, typeof(tk2dSprite));
		cake.mlk = Item("milk", 8f, -1.81f);
		cake.ld = Make("lid", 8f, -1.1f, cake.mlk);
		cake.rck = Make("rck", 8f, -1.95f);
		cake.eg = Item("egg", 8f, -1.6f, cake.rck);
		// With its collider off, a press on the egg is dropped in the next frame rather than sent
		// as OnMouseDown.
		cake.eg.GetComponent<BoxCollider>().enabled = false;
		Item("mixer", 8f, -2.31f, null, typeof(tk2dSprite));

		Make("hand", 8f, 1f);
		Make("text", 0f, 5f);
		Make("next", 8f, -2.26f);
		Sound("i_click");
		Sound("b_open");
		cake.flor = Sound("flor");
		cake.opn = Sound("opn");
		cake.sgr = Sound("sgr");
		cake.mix = Sound("mix");
		cake.drp = Sound("drp");
		cake.smlk = Sound("smlk");
		cake.ebrk = Sound("ebrk");
		cake.clk = Sound("clk");
		cake.dgh = Sound("dgh");
		cake.cmp = Sound("cmp");
		cake.scmp = Sound("scmp");
		cake.ribn = Effect("ribn");
		cake.pwr = Effect("pwr");
		cake.gd = Effect("gd");
	}

	static void OvenScene()
	{
		var oven = Controller("ovenobject").AddComponent<ovenscript>();
		// Only the bowl gets Drag here. obowl gets it later from ovenscript.bowlcall, and
		// ovenscript.Start turns obowl's collider off.
		Item("bowl", 1.6f, -1.9f, null, typeof(Drag));
		oven.obowl = Item("obowl", -1.8f, -1.9f);
		Make("hand", 2.01f, -1.05f);
		Make("door", 3.85f, -0.7f);
		Make("power", 4.5f, 1.5f);
		Sound("odoor");
		Sound("i_click");
		oven.clk = Sound("clk");
		oven.sbake = Sound("sbake");
		oven.bake = Effect("bake");
	}

	static void BurgerScene()
	{
		var burger = Controller("burgerobject").AddComponent<burgerscript>();
		burger.ol = Item("oil", 2.3f, 1.2f, null, typeof(Drag));
		Make("lid", -0.2f, -0.9f);
		burger.ospl = Make("ospl", 0.6f, -0.6f, null, typeof(MeshRenderer), typeof(tk2dSpriteAnimator));
		burger.olyr = Layer("olyr", -0.2f, -1.2f);
		burger.brd = Item("b2", -4.2f, -1f);
		burger.eg = Item("b_egg1", -3.8f, -2.3f);
		foreach (var part in new[] { "e_yolk", "br_egg", "f_egg", "e_pale", "fire", "smoke" })
			Make(part, -0.2f, -1.2f, null, typeof(MeshRenderer));
		Item("fr_egg", -0.2f, -1.2f);
		for (int i = 1; i <= 7; i++)
			Item("i" + i, -4.5f + i, 2.2f, null, typeof(Drag)).tag = "i_item";
		burger.ktcp = Item("ketcp", -3.5f, -0.2f, null, typeof(Drag));
		burger.klyr = Layer("klyr", -2.3f, -2f);
		burger.kspl = Make("kspl", -2.34f, -1.4f, null, typeof(MeshRenderer));
		burger.brd1 = Item("b1", -4.2f, 1f);

		Make("hand", 8f, 1f);
		Make("text", 0f, 5f);
		Make("next", 8f, -1.88f);
		Sound("i_click");
		Sound("cmplt");
		Effect("buterfly");
		Effect("Gud");
		burger.sol = Sound("sol");
		burger.sktp = Sound("sktp");
		burger.fre = Sound("fre");
		burger.clk = Sound("clk");
		burger.seg = Sound("seg");
		burger.brgr = Sound("brgr");
		burger.cmp = Sound("cmp");
		burger.scmp = Sound("scmp");
		burger.sprl = Effect("sprl");
		burger.gd = Effect("gd");
		burger.pwr = Effect("pwr");
	}

	static void FinalScene()
	{
		var final = Controller("finalobject").AddComponent<finalscript>();
		final.stnd = Make("stnd", 0f, 0f);
		Make("colors", 0f, 0f, final.stnd, typeof(MeshRenderer));
		final.trey = Make("trey", 0f, 0f);
		Make("f_burger", 0f, 0f, final.trey, typeof(MeshRenderer));
		Make("ctext", 0f, 5f);
		Make("btext", 0f, 5f);
		final.bprty = Sound("bprty");
		final.cmp = Sound("cmp");
		final.scmp = Sound("scmp");
		final.cprty = Sound("cprty");
		final.gd = Effect("gd");
		final.pwr = Effect("pwr");
	}
}
