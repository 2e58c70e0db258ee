// The race, built in code: "Night" (TestClone lays road and traffic) and "Scene1" (DestroyCar
// and TimerClone instead). The bike starts at z -50, behind the start line, with the police car
// waiting beside the road ahead of it, to follow it once it passes; the road starts at z 0.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>
	/// The bike's start and the height it shares with the barriers and the police car. BikeStartX
	/// is also the base for the police car's x (0.87), the cameras and the LessSpeed marker.
	/// </summary>
	const float BikeStartX = 3.87f, BikeStartZ = -50, BikeY = -3;

	/// <summary>
	/// Builds one race scene from nothing, in an order where each object exists before a script
	/// field is pointed at it: the Canvas and HUD, then the bike and its scripts, then the
	/// managers, and last Intro and Traffic, which need the finished bike. The flag reaches only
	/// Traffic, which picks the spawners and which vehicles stay upright.
	/// </summary>
	public static void Race(bool scene1)
	{
		GameObject canvas = Canvas();

		// The HUD and the touch controls.
		GameObject hud = Obj("GameControl", canvas);
		Btn("PauseBtn", hud);
		Text speedText = Label("SpeedText", hud), distText = Label("DistText", hud);
		// DollarText is the only HUD label that starts with text, "0", so a coin count shows
		// before any pickup.
		Text scoreText = Label("ScoreText", hud), dollarText = Label("DollarText", hud, "0");
		Text countText = Label("CountDownText", canvas);
		// The three EasyTouch controls start inactive, and each EasyButton's buttonName (Accl,
		// Brake, Wheelie) differs from its object's name.
		GameObject accl = EasyBtn("EasyTouchAccl", "Accl", canvas), brake = EasyBtn("EasyTouchBrake", "Brake", canvas);
		GameObject wheelie = EasyBtn("EasyTouchWheelie", "Wheelie", canvas);
		// The steering buttons also start hidden; CountDown, GameControlScript and both
		// BtnControlBike scripts hold them.
		GameObject left = Btn("leftBtn", canvas, false), right = Btn("rightBtn", canvas, false);
		GameObject pause = Obj("PausePanel", canvas, false);
		foreach (string b in new[] { "ResumeBtn", "RestartBtn", "MainMenuBtn" }) Btn(b, pause);
		GameObject sure = Obj("RUSurePanel", canvas, false);
		Btn("YesBtn", sure);
		Btn("NoBtn", sure);
		GameObject over = Obj("GameOverPanel", canvas, false);
		Text finalScore = Label("FinalScoreText", over), finalCoins = Label("FinalCoinsText", over), calls = Label("CallsText", over);
		Btn("RestartBtn", over);
		Btn("MainMenuBtn", over);
		GameObject startScreen = Obj("StartScreen", canvas);
		// The +1 text starts inactive, and its MoveText points at its own object. Screen prints a
		// TextMesh's text only while its colour's alpha is above zero.
		GameObject plusOne = Obj("IncText", canvas, false);
		plusOne.AddComponent<TextMesh>().text = "+1";
		plusOne.AddComponent<MoveText>().IncText = plusOne;
		// Unlike +1, the close-call text starts active, and it is tagged Inc.
		GameObject closeCall = Obj("IncTextCar", canvas);
		closeCall.tag = "Inc";
		closeCall.AddComponent<TextMesh>().text = "Close call!";
		closeCall.AddComponent<moveTextCar>().IncTextCar = closeCall;

		// The bike: its collider, the close-call trigger, and the two models.
		GameObject bike = At("Bike", null, BikeStartX, BikeY, BikeStartZ);
		// Screen finds the bike by this tag each time it prints, and measures the road ahead from
		// the bike's position.
		bike.tag = "Bike";
		Animation bikeAnim = bike.AddComponent<Animation>();
		// The solid box, 1 by 1.2 by 2 at y -3, spans y -3.6 to -2.4. That range meets a vehicle
		// body (y -3.84 to -2.34) and the coin trigger (y -3.02 to -2.52).
		Box(bike, new Vector3(1, 1.2f, 2));
		Audio(bike, "coin");
		GameObject horn = Obj("BikeHorn", bike);
		horn.tag = "BikeHorn";
		// The close-call trigger hangs low: centred 0.6 under the bike with a height of 0.5, it
		// spans y -3.85 to -3.35. It therefore meets a vehicle body, which reaches down to -3.84,
		// but not a vehicle's front trigger, which starts at -3.09. Its width of 6 reaches 3 to
		// each side, so at x 3.87 it covers x 0.87 to 6.87.
		Box(horn, new Vector3(6, 0.5f, 1), true, new Vector3(0, -0.6f, 0));
		// Both models are made as active children of the bike, each with its own Animation and
		// Renderer. Screen lists each of them that is active under models, with its texture's
		// name.
		GameObject heavy = Model("HeavyBike", bike), harley = Model("HarleyBike", bike);
		// Each Texture2D field of the colour script gets a placeholder named after the field, so a
		// texture that ends up on a model shows on screen by that field's name.
		Painted(heavy.AddComponent<HeavyBikeColor>());
		Translate ride = bike.AddComponent<Translate>();
		ride.SpeedText = speedText;
		ride.DistText = distText;
		bike.AddComponent<RightLeft>().bike = bike;
		bike.AddComponent<CoinSound>();
		collision crash = bike.AddComponent<collision>();
		crash.GameOverPanel = over; crash.GameControls = hud;
		crash.EasyTouchBrake = brake; crash.EasyTouchAccl = accl; crash.EasyTouchWheelie = wheelie;
		crash.anim = bike.transform;
		crash.ScoreText = finalScore; crash.CoinsText = finalCoins; crash.CallsText = calls;
		// The crash sound is a bare AudioClip. The bike's own AudioSource holds the coin clip.
		crash.abc = new AudioClip("crash");
		// The coin template is made inactive at z -1000, far behind the start. DollarPickUp holds
		// it as Dollar.
		GameObject coin = At("Dollar", null, 0, -2.77f, -1000, false);
		coin.tag = "Dollar";
		Box(coin, new Vector3(1, 0.5f, 1), true);
		coin.AddComponent<MoveCoin>();
		DollarPickUp pickUp = bike.AddComponent<DollarPickUp>();
		pickUp.Dollar = coin;
		pickUp.DollarText = dollarText;
		pickUp.IncText = plusOne;

		GameObject brakeLight = Obj("BrakeLight", bike);
		brakeLight.AddComponent<Light>();
		// BrakeAcclScript sits on a root object of its own and takes the Light that was just added
		// to the bike's BrakeLight child. The light moves with the bike; the script's object does
		// not.
		Obj("BrakeAccl").AddComponent<BrakeAcclScript>().BrakeLight = brakeLight.GetComponent<Light>();
		Obj("Scores").AddComponent<Scores>().ScoreText = scoreText;
		// Both steering buttons get the same setup: a turn speed of 6, the bike and both models.
		// Only ButtonName, Left or Right, tells them apart.
		foreach (GameObject b in new[] { left, right })
		{
			BtnControlBike steer = b.AddComponent<BtnControlBike>();
			steer.ButtonName = b == left ? "Left" : "Right";
			steer.TurnSpeed = 6;
			steer.Player = bike;
			steer.Heavyanim = heavy.transform;
			steer.Harleyanim = harley.transform;
		}

		GameObject countDown = Obj("CountDown");
		Audio(countDown, "engine-start");
		CountDown count = countDown.AddComponent<CountDown>();
		// The countdown starts from 3 and holds the steering, accelerate and brake controls, but
		// not the wheelie control.
		count.countMax = 3;
		count.guiTextCountdown = countText;
		count.anim = bike.transform;
		count.leftBtn = left; count.rightBtn = right; count.AcclBtn = accl; count.BrakeBtn = brake;

		// GameControlScript gets the two models, four sound objects (each with a clip of its own
		// name), and the race's panels and touch controls.
		GameControlScript game = Obj("GameManager").AddComponent<GameControlScript>();
		game.HeavyBike = heavy; game.HarleyBike = harley;
		game.bikeSound = Sound("bikeSound"); game.BikeStartSound = Sound("BikeStartSound");
		game.sound = Sound("sound"); game.Music = Sound("Music");
		game.EasyTouchBrake = brake; game.EasyTouchAccl = accl; game.EasyTouchWheelie = wheelie;
		game.leftBtn = left; game.rightBtn = right;
		game.PausePanel = pause; game.GameControl = hud; game.RUSurePanel = sure; game.GameOverPanel = over;

		// Intro also takes the start screen made with the HUD above.
		Intro(bike, startScreen);
		Traffic(bike, scene1);
	}

	static GameObject EasyBtn(string name, string buttonName, GameObject parent)
	{
		GameObject g = Obj(name, parent, false);
		g.AddComponent<EasyButton>().buttonName = buttonName;
		return g;
	}

	static GameObject Model(string name, GameObject bike)
	{
		GameObject g = Obj(name, bike);
		g.AddComponent<Animation>();
		g.AddComponent<Renderer>();
		return g;
	}

	static GameObject Sound(string name)
	{
		GameObject g = Obj(name);
		Audio(g, name);
		return g;
	}

	/// <summary>The police car that follows the bike, the three cameras, and the start screen.</summary>
	static void Intro(GameObject bike, GameObject startScreen)
	{
		// The police car waits 3 left of the bike's start x (at x 0.87) and 24 ahead of it (at z
		// -26). It is tagged Car like the traffic, so at the start Screen lists it 24 ahead of the
		// bike.
		GameObject police = At("PoliceCar", null, BikeStartX - 3, BikeY, -26);
		police.tag = "Car";
		Box(police, new Vector3(1.8f, 1.5f, 4));
		Audio(police, "siren");
		PoliceCarTranslate chase = police.AddComponent<PoliceCarTranslate>();
		// The three light objects start inactive, and each gets a Light.
		chase.PoliceCarLight1 = Obj("PoliceCarLight1", police, false);
		chase.PoliceCarLight2 = Obj("PoliceCarLight2", police, false);
		chase.PoliceCarLight3 = Obj("PoliceCarLight3", police, false);
		foreach (GameObject l in new[] { chase.PoliceCarLight1, chase.PoliceCarLight2, chase.PoliceCarLight3 }) l.AddComponent<Light>();
		chase.T_bike = bike.transform;
		chase.bike = bike;
		// LessSpeed is a child of the bike, 1.2 to its right and 1 behind, so it moves with the
		// bike.
		chase.LessSpeed = At("LessSpeed", bike, BikeStartX + 1.2f, BikeY, BikeStartZ - 1);

		// BikeCamera is 3 behind the bike and 1.5 above it. PoliceCamera is 4 behind the police
		// car, 2 above it, and starts inactive. MainCamera is 8 behind the bike and 2 above it,
		// and Camera1Script holds all three, itself included.
		GameObject bikeCam = At("BikeCamera", bike, BikeStartX, BikeY + 1.5f, BikeStartZ - 3);
		bikeCam.AddComponent<Camera>();
		GameObject policeCam = At("PoliceCamera", police, BikeStartX - 3, BikeY + 2, -30, false);
		policeCam.AddComponent<Camera>();
		GameObject mainCam = At("MainCamera", bike, BikeStartX, BikeY + 2, BikeStartZ - 8);
		Camera1Script cams = mainCam.AddComponent<Camera1Script>();
		cams.bike = bike; cams.BikeCameraRef = bikeCam; cams.PolicecameraRef = policeCam; cams.MaincameraRef = mainCam;

		SceenStartScript start = Obj("StartScreenControl").AddComponent<SceenStartScript>();
		start.StartScreen = startScreen;
		start.bikeRef = bike;
	}

	/// <summary>
	/// The x of the four car lanes, used for each road piece's spawn points. The outer two, 0.77
	/// and 7.37, are also where a junction's side vehicles head, and 0.77 is the lane of its
	/// left-turn trigger.
	/// </summary>
	static readonly float[] Lanes = { 0.77f, 3.53f, 4.51f, 7.37f };

	/// <summary>Road, junction and vehicle templates, inactive until cloned, and the spawners.</summary>
	static void Traffic(GameObject bike, bool scene1)
	{
		// car 4 is upright in both scenes, while the other five are upright only in Scene1, so in
		// Night those five are turned 180 degrees.
		GameObject car = Vehicle("car", "Car", scene1), car1 = Vehicle("car 1", "Car", scene1), van = Vehicle("NewsVan", "Car", scene1);
		GameObject jap = Vehicle("car 4", "Car", true), bus = Vehicle("Bus", "Bus", scene1), truck = Vehicle("Truck", "Car", scene1);
		car.AddComponent<TranslateCar>(); car1.AddComponent<TranslateCar1>(); van.AddComponent<TranslateNewsVan>();
		jap.AddComponent<TranslateJapCar>(); bus.AddComponent<TranslateBus>(); truck.AddComponent<TranslateTruck>();
		// A passed junction is destroyed by name: "E4(Clone)" by TimerClone, "Bridge(Clone)" by TestClone.
		GameObject e1 = Road("E1"), e2 = Road("E2"), e4 = Junction(scene1 ? "E4" : "Bridge");
		GameObject spawner = Obj("Spawner");
		Audio(spawner, "traffic");
		if (scene1)
		{
			DestroyCar cars = spawner.AddComponent<DestroyCar>();
			cars.car1 = car; cars.car2 = car1; cars.car3 = van; cars.car4 = jap; cars.Bus = bus; cars.Truck = truck;
			cars.bikeRef = bike;
			TimerClone road = spawner.AddComponent<TimerClone>();
			road.E1 = e1; road.E2 = e2; road.E4 = e4;
			// Both spawner variants follow the bike as MoverRef and use a recycle distance of 40.
			road.MoverRef = bike;
			road.DistanceToRecycle = 40;
		}
		else
		{
			TestClone clone = spawner.AddComponent<TestClone>();
			clone.car1 = car; clone.car2 = car1; clone.car3 = van; clone.car4 = jap; clone.Bus = bus; clone.Truck = truck;
			// Only TestClone gets a second junction, E4New, besides the one named Bridge.
			clone.E1 = e1; clone.E2 = e2; clone.E4 = e4; clone.E4New = Junction("E4New");
			clone.MoverRef = bike;
			clone.DistanceToRecycle = 40;
		}
	}

	/// <summary>
	/// A vehicle: solid box, a trigger ahead of it that meets the vehicle in front (above the
	/// bike's close-call trigger, so only the body counts a close call), horn, and a wheel.
	/// Unless upright, it is turned 180 degrees, so its speed of -8 drives it on in +z.
	/// </summary>
	static GameObject Vehicle(string name, string tag, bool upright)
	{
		// Templates are made inactive at z -1000 and y -3.09, so a body 1.5 high spans y -3.84 to
		// -2.34.
		GameObject g = At(name, null, 0, -3.09f, -1000, false);
		g.tag = tag;
		if (!upright) g.transform.rotation = Quaternion.Euler(0, 180, 0);
		Box(g, new Vector3(1.8f, 1.5f, 4));
		GameObject front = Obj("Front", g);
		// The front trigger's local centre is z -3, except on car 4, where it is +3. BoxCollider
		// turns the centre by the object's rotation, so in Night a vehicle turned 180 degrees also
		// has its trigger at world +3, and car 4, never turned, gets +3 directly. In Scene1 the
		// others stay upright, so their trigger sits at world -3.
		Box(front, new Vector3(1, 0.6f, 2), true, new Vector3(0, 0.3f, name == "car 4" ? 3 : -3));
		Audio(g, "horn");
		g.AddComponent<CarHornScript>();
		Obj("Wheel", g).AddComponent<CarWheelRotate>();
		return g;
	}

	/// <summary>A road piece: four spawn points in the car lanes and a barrier on each edge.</summary>
	static GameObject Road(string name)
	{
		// The piece is built inactive around z -1000, and each of its parts is placed at a world
		// position near that.
		GameObject g = At(name, null, 0, 0, -1000, false);
		// The spawn points sit 12 apart along z, centred on the piece. For i from 0 to 3, (i -
		// 1.5) * 12 gives -18, -6, 6 and 18, so SpwanPoint1 stands at x 0.77, z -1018.
		for (int i = 0; i < 4; i++) At("SpwanPoint" + (i + 1), g, Lanes[i], 0, -1000 + (i - 1.5f) * 12);
		// The barriers at x -2.29 and 10.29 are 61 long, centred on the piece at the bike's
		// height, and solid rather than triggers.
		Box(At("LeftSide", g, -2.29f, BikeY, -1000), new Vector3(0.6f, 2, 61));
		Box(At("RightSide", g, 10.29f, BikeY, -1000), new Vector3(0.6f, 2, 61));
		return g;
	}

	/// <summary>A junction: a road piece with a bus and a truck waiting on each side road, and a turn to the left.</summary>
	static GameObject Junction(string name)
	{
		GameObject g = Road(name);
		// Screen counts a vehicle whose parent has MoveBusScript as part of the road ahead, which
		// is how these side-road vehicles get listed.
		MoveBusScript buses = g.AddComponent<MoveBusScript>();
		// The side vehicles start inactive outside the barriers, at x -8 on the left and 16 on the
		// right, 10 behind the junction's centre.
		buses.Bus = SideVehicle("Bus", "Bus", g, -8);
		buses.Truck = SideVehicle("Truck", "Car", g, -8);
		buses.Bus1 = SideVehicle("Bus1", "Bus", g, 16);
		buses.Truck1 = SideVehicle("Truck1", "Car", g, 16);
		buses.BusMovePoint = At("BusMovePoint", g, 0.77f, -3.09f, -1010);
		buses.BusMovePoint1 = At("BusMovePoint1", g, 7.37f, -3.09f, -1010);
		// The left-turn trigger sits in the leftmost lane, 20 past the junction's centre. Its
		// LeftMovePoint lies at x -20, beyond the left barrier, 5 further on.
		GameObject turn = At("LeftTurn", g, 0.77f, -3.09f, -980);
		Box(turn, new Vector3(1, 1, 4), true);
		CarInLeftTrigger trigger = turn.AddComponent<CarInLeftTrigger>();
		trigger.LeftMovePoint = At("LeftMovePoint", g, -20, -3.09f, -975);
		return g;
	}

	static GameObject SideVehicle(string name, string tag, GameObject junction, float x)
	{
		GameObject g = At(name, junction, x, -3.09f, -1010, false);
		g.tag = tag;
		Box(g, new Vector3(1.8f, 1.5f, 4));
		return g;
	}
}
