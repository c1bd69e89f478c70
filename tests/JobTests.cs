/*
 * Drives the game the way a player would and checks what results. Each test loads one scene
 * through Start. Play then feeds command strings such as wait, click, drag and key to
 * Program.Command, capturing the console, where the game prints scene loads, ads and opened pages.
 * Position, Alpha and At read an object's state by name afterwards. GameManager.Instance,
 * Console.Out and the loaded scene are shared by every test, so the tests must run one at a time.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each job played as the player plays it: the example's scenes, its commands and the engine's frames.</summary>
public class JobTests
{
	static void Start(string scene)
	{
		Scenes.Register();
		Engine.Load(scene);
	}

	/// <summary>Runs the player's commands and returns what the game printed meanwhile.</summary>
	static string Play(params string[] commands)
	{
		// Each call gets a fresh writer, so the returned text covers only these commands and not
		// what earlier calls printed.
		var printed = new StringWriter();
		var console = Console.Out;
		Console.SetOut(printed);
		try
		{
			foreach (var command in commands) Program.Command(command);
		}
		finally
		{
			// Restoring in finally keeps a failing command from leaving later tests writing into
			// this discarded writer.
			Console.SetOut(console);
		}
		return printed.ToString();
	}

	static Vector3 Position(string name) => GameObject.Find(name).transform.position;

	static float Alpha(string name) => GameObject.Find(name).GetComponent<tk2dSprite>().color.a;

	/// <summary>
	/// Both axes are compared after rounding to two decimals, so an expected 0.92 accepts 0.9249
	/// but rejects 0.926.
	/// </summary>
	static void At(float x, float y, string name)
	{
		Assert.Equal(x, Position(name).x, 2);
		Assert.Equal(y, Position(name).y, 2);
	}

	[Fact]
	public void SplashFillsTheBarThenLoadsTheMainPage()
	{
		Start("splash");
		// At 3.3 s the bar is nearly full but the scene has not changed; the next 0.1 s brings the
		// load, which pins the timing to within that window.
		Play("wait 3.3");
		Assert.Equal("splash", Application.loadedLevelName);
		Assert.InRange(GameObject.Find("bar").GetComponent<Image>().fillAmount, 0.95f, 0.999f);
		Assert.Contains("scene mainpage", Play("wait 0.1"));
	}

	[Fact]
	public void PlayShowsAnInterstitialThenTheLoadingChildThenTheSelection()
	{
		Start("mainpage");
		// No ad may appear in the first 0.9 s, yet one must follow within the next 0.2 s, and the
		// loading page appears with it.
		Assert.DoesNotContain("ad:", Play("click mainpage.playbutton", "wait 0.9"));
		Assert.True(GameObject.Find("pwr").GetComponent<ParticleSystem>().isPlaying);
		Assert.True(GameObject.Find("bgsound").GetComponent<AudioSource>().isPlaying);
		Assert.Null(GameObject.Find("loadingpage"));
		Assert.Contains("ad: interstitial", Play("wait 0.2"));
		Assert.NotNull(GameObject.Find("loadingpage"));
		Assert.Contains("scene selectionscene", Play("wait 3.4"));
	}

	[Fact]
	public void RateUsAndMoreGamesOpenTheStorePage()
	{
		Start("mainpage");
		string store = "open https://play.google.com/store/apps/developer?id=Example+Developer";
		// Removing carriage returns lets the expected "\n"-joined text match on platforms whose
		// line ending is "\r\n"; both buttons must open the same page.
		Assert.Equal(store + "\n" + store + "\n", Play("click mainpage.rateus", "click mainpage.moregames").Replace("\r", ""));
	}

	[Theory]
	[InlineData("cakebutton", 1, "cakescene")]
	[InlineData("burgerbutton", 2, "burgerscene")]
	public void TheChoiceLeadsToItsScene(string button, int slct, string scene)
	{
		Start("selectionscene");
		// The choice is recorded before the load, which still takes more than 3.3 s but less than
		// 3.5 s.
		Play("click selectionscript." + button, "wait 3.3");
		Assert.Equal(slct, GameManager.Instance.slct);
		Assert.Equal("selectionscene", Application.loadedLevelName);
		Assert.Contains("scene " + scene, Play("wait 0.2"));
	}

	[Fact]
	public void TheCakeBatterIsMixedStepByStepThenTheOvenLoads()
	{
		Start("cakescene");
		Assert.Contains("ad: banner at the top centre", Play("wait 4"));
		int ups = 0;
		// The handler is attached before the drag so that the release from this drop is counted.
		GameObject.Find("sugar").GetComponent<Drag>().ActionUpEvent += () => ups++;
		Play("drag sugar 0.5 -1");
		At(0.92f, -1.5f, "sugar");
		// The drop ended the drag without a release reaching the destroyed Drag.
		Assert.True(Cursor.visible);
		Assert.Equal(1, ups);
		Play("wait 5.5");
		// The fade's block ran once: the flag is down, the layer stopped just past 1 and the flour's
		// approach ended, so its drag coroutine made it draggable.
		Assert.False(GameManager.Instance.b_sgr);
		Assert.InRange(Alpha("s_lr"), 1f, 1.01f);
		At(2.52f, -1.83f, "flour");
		Assert.NotNull(GameObject.Find("flour").GetComponent<Drag>());
		// Each ingredient is dropped only after the previous one's wait, since the next item
		// becomes draggable only after that time has passed.
		Play("drag flour 0.5 -1", "wait 5.5", "drag butter 0 -1.5", "wait 2.5", "drag milk 0 -1.5", "wait 5.5");
		Assert.InRange(Alpha("f_lr"), 1f, 1.01f);
		Assert.InRange(Alpha("mlyr"), 1f, 1.01f);
		At(-0.5f, -1.82f, "butter");
		Play("drag egg 0 -1.5", "wait 3.5");
		Assert.True(GameObject.Find("b_egg").GetComponent<MeshRenderer>().enabled);
		Play("drag mixer 0 -1.5");
		Assert.Equal("mixer-3", GameObject.Find("mixer").GetComponent<tk2dSprite>().spriteName);
		Play("wait 5.5");
		Assert.True(Alpha("mixtr") > 1f);
		Assert.True(Alpha("s_lr") <= 0f && Alpha("b_egg") <= 0f && Alpha("butter") <= 0f);
		At(3.84f, -2.26f, "next");
		Play("click cakemixing.nextbutton", "wait 1.1");
		Assert.NotNull(GameObject.Find("loadingpage"));
		Assert.Contains("scene ovenscene", Play("wait 3.5"));
	}

	[Fact]
	public void TheBowlGoesInTheOvenAndPowerBakesTheCake()
	{
		// GameManager.Instance is shared between tests, so the choice is set explicitly before
		// loading.
		GameManager.Instance.slct = 1;
		Start("ovenscene");
		Play("drag bowl -1.8 -1.8", "wait 0.5", "drag obowl 3.8 -0.9");
		At(3.89f, -0.93f, "obowl");
		Assert.True(GameObject.Find("door").transform.localScale.x < 1f);
		Play("wait 1.2");
		Assert.Equal(1f, GameObject.Find("door").transform.localScale.x, 3);
		// Before power is clicked the button's scale keeps changing between samples; after the
		// click, two samples 0.5 s apart must be equal.
		float pulse = GameObject.Find("power").transform.localScale.x;
		Play("wait 0.3");
		Assert.NotEqual(pulse, GameObject.Find("power").transform.localScale.x);
		Play("click ovenscript.powerbutton");
		pulse = GameObject.Find("power").transform.localScale.x;
		Play("wait 0.5");
		Assert.Equal(pulse, GameObject.Find("power").transform.localScale.x);
		Assert.Contains("scene finalscene", Play("wait 4.5"));
		Assert.NotNull(GameObject.Find("colors"));
	}

	[Fact]
	public void ObowlCantBeDraggedBeforeTheBowlIsInPlace()
	{
		Start("ovenscene");
		// Without the bowl being dropped first, obowl keeps its starting place, its collider stays
		// off and it has no Drag component.
		Play("wait 0.1", "drag obowl 3.8 -0.9");
		At(-1.8f, -1.9f, "obowl");
		Assert.False(GameObject.Find("obowl").GetComponent<BoxCollider>().enabled);
		Assert.Null(GameObject.Find("obowl").GetComponent<Drag>());
	}

	[Fact]
	public void TheBurgerIsBuiltStepByStepThenTheResultLoads()
	{
		Start("burgerscene");
		Play("wait 0.1", "drag oil 0 -1");
		At(1.24f, -1.09f, "oil");
		Play("wait 5.5");
		Assert.InRange(Alpha("olyr"), 1f, 1.01f);
		Play("drag b2 0 -1", "wait 3.5");
		At(-2.31f, -2.02f, "b2");
		Play("drag b_egg1 0 -1", "wait 5");
		Assert.True(GameObject.Find("fr_egg").GetComponent<MeshRenderer>().enabled);
		Play("drag fr_egg -2.2 -1.5");
		// Each of i1 to i7 must have its collider on at the moment it is dragged, in that order.
		for (int i = 1; i <= 7; i++)
		{
			Assert.True(GameObject.Find("i" + i).GetComponent<BoxCollider>().enabled);
			Play("drag i" + i + " -2.2 -1.5");
		}
		Play("drag ketcp -2.2 -1.5", "wait 6");
		Assert.InRange(Alpha("klyr"), 1f, 1.01f);
		Play("drag b1 -2.2 -1.5", "wait 1.5");
		At(-2.31f, 0.55f, "b1");
		At(3.91f, -1.88f, "next");
		Play("click burgerscript.nextbutton");
		Assert.Contains("scene finalscene", Play("wait 4.6"));
	}

	[Theory]
	[InlineData(1, "colors", 0.12f, -0.98f, "trey", "ctext")]
	[InlineData(2, "f_burger", 2.4f, -2.33f, "stnd", "btext")]
	public void TheResultShowsTheChosenDishThenHomeLeadsToTheMainPage(int slct, string dish, float x, float y, string hidden, string text)
	{
		GameManager.Instance.slct = slct;
		Start("finalscene");
		Play("wait 1.3");
		At(x, y, dish);
		Assert.Null(GameObject.Find(hidden));
		// The text starts at y 1.31 and is at 4.48 three seconds later.
		At(0.55f, 1.31f, text);
		Play("wait 3");
		At(0.02f, 4.48f, text);
		Play("click finalscript.homebutton", "wait 0.1");
		Assert.Null(GameObject.Find(dish));
		Assert.Contains("ad: interstitial", Play("wait 1.1"));
		Assert.Contains("scene mainpage", Play("wait 3.4"));
	}

	[Fact]
	public void ADropJustOutsideTheAreaGoesBackAndRaisesTheDragEvents()
	{
		Start("cakescene");
		Play("wait 3.9");
		var drag = GameObject.Find("sugar").GetComponent<Drag>();
		int downs = 0, moves = 0, ups = 0;
		drag.ActionDownEvent += () => downs++;
		drag.ActionMoveEvent += () => moves++;
		drag.ActionUpEvent += () => ups++;
		// A drop at x 0.94 lands just outside the target, so sugar returns to its start and the
		// drag reports one press, six moves and one release.
		Play("drag sugar 0.94 -1", "wait 1");
		At(2.84f, -1.88f, "sugar");
		At(3.38f, -0.64f, "hand");
		Assert.Equal((1, 6, 1), (downs, moves, ups));
		Assert.True(Cursor.visible);
	}

	[Fact]
	public void AnItemCantBeDraggedBeforeItsColliderIsOn()
	{
		Start("cakescene");
		// At 3.75 s the Drag component already exists but the collider is not yet on, so the drag
		// leaves sugar at its start, unlike at 3.9 s above.
		Play("wait 3.75");
		Assert.NotNull(GameObject.Find("sugar").GetComponent<Drag>());
		Play("drag sugar 0.5 -1");
		At(2.84f, -1.88f, "sugar");
	}

	[Theory]
	[InlineData("cakescene")]
	[InlineData("burgerscene")]
	[InlineData("ovenscene")]
	public void EscapeGoesBackToTheChoice(string scene)
	{
		Start(scene);
		// Escape is sent only after a 0.1 s wait, and it must lead to the selection scene from
		// each of the three scenes.
		Assert.Contains("scene selectionscene", Play("wait 0.1", "key Escape"));
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void ReverseNormalsTurnsTheMeshInsideOut(bool meshCollider)
	{
		// An empty scene keeps other objects out of the single frame that follows.
		Engine.Scene("empty", () => { });
		Engine.Load("empty");
		// Four normals and two submeshes let the test see that every normal is negated and that
		// every triangle is reversed.
		var mesh = new Mesh { subMeshCount = 2, normals = new[] { new Vector3(0f, 0f, 1f), new Vector3(1f, 0f, 0f), new Vector3(0f, 1f, 0f), new Vector3(0f, 0f, 1f) } };
		mesh.SetTriangles(new[] { 0, 1, 2 }, 0);
		mesh.SetTriangles(new[] { 0, 2, 3, 1, 2, 3 }, 1);
		var inside = new GameObject("inside");
		if (meshCollider) inside.AddComponent<MeshCollider>();
		inside.AddComponent<ReverseNormals>();
		// The mesh is set after the component is added, so the reversal has to happen during the
		// frame rather than when the component is attached.
		inside.GetComponent<MeshFilter>().mesh = mesh;
		Engine.Frame();
		Assert.Equal(new[] { new Vector3(0f, 0f, -1f), new Vector3(-1f, 0f, 0f), new Vector3(0f, -1f, 0f), new Vector3(0f, 0f, -1f) }, mesh.normals);
		// Swapping the first two indices of each triple reverses the winding: 0,1,2 becomes 1,0,2,
		// and 1,2,3 becomes 2,1,3.
		Assert.Equal(new[] { 1, 0, 2 }, mesh.GetTriangles(0));
		Assert.Equal(new[] { 2, 0, 3, 2, 1, 3 }, mesh.GetTriangles(1));
		// With a MeshCollider, its sharedMesh must be the very same mesh; without one, the
		// null-conditional gives null.
		Assert.Same(meshCollider ? mesh : null, inside.GetComponent<MeshCollider>()?.sharedMesh);
	}
}
