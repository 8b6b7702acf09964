/*
 * Builds every prefab in code through Engine.CreatePrefab and keeps them in static fields that
 * Scenes and Host read afterwards, so Make must run before either uses them. Make registers five
 * effects as named resources and builds the map, then the effects, pickups, player, enemies and
 * upgrade offers, each step wiring in prefabs made by the steps before it. Sprites, clips and
 * icons are bare objects whose names say what they show, and those names are what Host prints. The
 * upgrade list is padded with thousands of repeats of the offers that have no early last level.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Gamelogic.Grids2;

/// <summary>
/// The prefabs the editor would hold, composed in code from the game's components. Art and sounds
/// are blank placeholders named for what they show.
/// </summary>
public static class Prefabs
{
    /// <summary>
    /// Each stays null until Make assigns it.
    /// </summary>
    public static Transform Player, Rat, Bat, Lurker, Wizard, Wall, Map;
    public static Transform EnergyPickup, FadingEnergy, WeaponPickup, Exit, WarpExit;
    public static Transform BulletImpact, Grenade, Blast, DrainBolt, Splatter;
    public static Transform PlasmaPistol, SpikedKnuckles;
    public static List<UpgradeOffer> Offers;

    /// <summary>
    /// The deepest level, the last depth the open-ended offers reach.
    /// </summary>
    public const int Deepest = 9999;

    public static void Make()
    {
        // These are registered before MakePickups, whose Pickup helper loads PickupFX by name
        // through Resources.Load.
        foreach (var effect in new[] { "SmokeTrail", "RedSpark", "SmashRed", "SmashYellow", "PickupFX" })
            Engine.RegisterResource(effect, Fx(effect).gameObject);
        MakeMap();

        // Order matters. The effects feed the player's guns and the scattergun pickup,
        // FadingEnergy must exist for the rat's drop, Splatter for every unit but the player, and
        // SpikedKnuckles and PlasmaPistol for the offers.
        MakeEffects();
        MakePickups();
        MakePlayer();
        MakeEnemies();
        MakeOffers();
    }

    /// <summary>
    /// Host prints each cell's colour as its index in this list, so reordering it changes the
    /// printed colour rows.
    /// </summary>
    public static readonly List<Color> Palette = new List<Color> { new Color(0.3f, 0.3f, 0.35f), new Color(0.35f, 0.3f, 0.3f), new Color(0.3f, 0.35f, 0.3f) };

    /// <summary>
    /// A 6 x 5 map of cells with circle colliders, coloured in three alternating shades; the
    /// player starts at (0, 0).
    /// </summary>
    static void MakeMap()
    {
        // GridBuilder copies this cell template for every point of the map.
        var cell = Prefab("Cell");
        cell.gameObject.AddComponent<GameCell>();
        cell.gameObject.AddComponent<CircleCollider2D>().radius = 0.45f;
        Map = Prefab("Map");
        var builder = Map.gameObject.AddComponent<GridBuilder>();
        // 6 by 5 gives x from 0 to 5 and y from 0 to 4; the layouts, the spawner positions and
        // Host's colour rows all assume these bounds.
        builder.Width = 6;
        builder.Height = 5;
        builder.CellPrefab = cell.GetComponent<GameCell>();
        Map.gameObject.AddComponent<GameMap>().PlayerStart = new GridPoint2(0, 0);
        var colors = Map.gameObject.AddComponent<GridColors>();
        colors.colorFunction = new ColorFunction { x0 = 3, x1 = 1, y1 = 1 };
        colors.colors = Palette;
    }

    /// <summary>
    /// The world position of a map cell.
    /// </summary>
    public static Vector2 CellPosition(int x, int y)
    {
        // Only works after MakeMap; Scenes uses it to place spawners.
        return Map.GetComponent<GridBuilder>().GridToWorld(new GridPoint2(x, y));
    }

    static void MakeEffects()
    {
        BulletImpact = Fx("BulletImpact");
        // BulletImpact deals 1 damage; the pistols, the rifle and the scattergun all use it.
        BulletImpact.gameObject.AddComponent<ApplyDamage>().Amount = 1;

        Blast = Fx("Blast");
        Blast.gameObject.AddComponent<ApplyDamage>().Amount = 1;
        Blast.gameObject.AddComponent<ApplyExplosionPush>();
        Engine.RegisterResource("Blast", Blast.gameObject);

        Grenade = Fx("Grenade");
        var explosion = Grenade.gameObject.AddComponent<ApplyInstantExplosion>();
        // A grenade uses Blast, 1 damage plus a push, with radius 1.
        explosion.BlastPrefab = Blast;
        explosion.Radius = 1;

        DrainBolt = Fx("DrainBolt");
        DrainBolt.gameObject.AddComponent<ApplyDamage>().Amount = 1;
        DrainBolt.gameObject.AddComponent<ApplyEnergyDrain>();

        var splat = Prefab("Splat");
        splat.gameObject.AddComponent<Splatter>().XVel = 0.5f;
        Splatter = Prefab("Splatter");
        var drop = Splatter.gameObject.AddComponent<SplatterDrop>();
        drop.SplatterPrefabs = new List<Transform> { splat };
        drop.DropCount = 3;
    }

    static void MakePickups()
    {
        EnergyPickup = Pickup("EnergyPickup", "Powerup,Energy", "Energy cell: +1 energy");
        EnergyPickup.gameObject.AddComponent<PickupEnergy>();

        // Shares the name EnergyPickup, so GameCell.Contains("EnergyPickup") matches both kinds;
        // only this one has a four-turn lifetime.
        FadingEnergy = Pickup("EnergyPickup", "Powerup,Energy", "Fading energy cell: gone in 4 turns");
        FadingEnergy.gameObject.AddComponent<PickupEnergy>();
        FadingEnergy.GetComponent<TouchPickup>().TurnsLifetime = 4;

        WeaponPickup = Pickup("WeaponPickup", "Weapon", "Scattergun ammo: three bullets a shot");
        var weapon = WeaponPickup.gameObject.AddComponent<WeaponPickup>();
        weapon.ProjectilePrefab = BulletImpact;
        weapon.BulletsPerShot = 3;
        // Three bullets a shot, spread like a shotgun, each one a BulletImpact.
        weapon.ShotgunSpread = true;

        // A null type adds no TouchPickup, so the exits act only through TouchExit.
        Exit = Pickup("Exit", null, "Stairs down");
        Exit.gameObject.AddComponent<TouchExit>();
        WarpExit = Pickup("WarpExit", null, "Warp gate to level 2");
        WarpExit.gameObject.AddComponent<TouchExit>().WarpOverride = 2;
    }

    static void MakePlayer()
    {
        Player = Prefab("Player");
        var go = Player.gameObject;
        // 3 hit points; Unit skips the splatter drop because this object is named Player.
        var actor = Unit(go, 3, "PlayerHurt", "PlayerDeath", "You, the delver.");
        actor.IsPlayer = true;
        actor.KillToWin = false;
        actor.WaitsForInput = true;
        actor.TurnOrderPriority = 0;
        actor.MeleeDamage = 1;
        go.AddComponent<BumpInput>().MessageString = "PlanForMoveBump";
        go.AddComponent<BumpMove>();
        go.AddComponent<EnergyPack>();
        go.AddComponent<TakePickups>();
        go.AddComponent<SimpleGun>();
        go.AddComponent<FaceMouse>();
        go.AddComponent<ActionPreview>();
        var animation = go.AddComponent<Animatable>();
        // Cycle("Idle", 2) gives frames Idle1 and Idle2, a quarter second each.
        animation.Animations = new List<AnimationCycle> { Cycle("Idle", 2), Cycle("Move", 1), Cycle("Hurt", 1), Cycle("Attack", 1) };

        var controls = Child(go, "Controls");
        Bind(controls.AddComponent<MoveInput>(), KeyCode.I, KeyCode.O, KeyCode.L, KeyCode.K, KeyCode.J, KeyCode.U);
        Bind(controls.AddComponent<MeleeAttackInput>(), KeyCode.Keypad8, KeyCode.Keypad9, KeyCode.Keypad3, KeyCode.Keypad2, KeyCode.Keypad1, KeyCode.Keypad7);
        // Space is bound with no direction, which leaves it at the zero vector.
        controls.AddComponent<WaitInput>().bindings = new List<KeyDirectionBinding> { new KeyDirectionBinding { PressKey = KeyCode.Space } };

        var fist = Child(go, "Fist");
        fist.AddComponent<MeleeWeapon>();
        fist.AddComponent<ApplyDamage>().Amount = 1;
        var glove = Child(go, "PowerGlove");
        glove.AddComponent<PowerGlove>();
        glove.AddComponent<ApplyExplosionPush>();

        // Items are children of the player, so every copy of it comes with them; Item adds their
        // WeaponUIDetails.
        var pistol = Item(go, "Pistol", "Pistol", "Free", "Shoots one cell in sight.").AddComponent<Pistol>();
        pistol.ImpactPrefab = BulletImpact;
        pistol.FireSoundName = "PistolFire";
        pistol.gameObject.AddComponent<GunLOS>();
        var launcher = Item(go, "GrenadeLauncher", "Grenade Launcher", "3 Grenades", "Lobs a grenade over walls; it blasts the cells around.").AddComponent<GrenadeLauncher>();
        launcher.GrenadePrefab = Grenade;
        launcher.FireSoundName = "GrenadeFire";
        // The launcher aims indirectly, with a maximum range of 4.
        launcher.gameObject.AddComponent<GunAimIndirect>().RangeMax = 4;
        var rifle = Item(go, "BurstRifle", "Burst Rifle", "Infinite Ammo", "Hits three cells, then reloads for a turn.").AddComponent<BurstRifle>();
        rifle.ImpactPrefab = BulletImpact;
        rifle.FireSoundName = "RifleFire";
        rifle.gameObject.AddComponent<GunLOS>();
        var leap = Item(go, "LeapPack", "Leap Pack", "1 Energy", "Leaps to a free cell up to 4 away.").AddComponent<LeapPack>();
        leap.UseSoundName = "Leap";

        var inventory = go.AddComponent<Inventory>();
        // The inventory lists the four children in this order: pistol, launcher, rifle, leap pack.
        inventory.Items = new List<Transform> { pistol.transform, launcher.transform, rifle.transform, leap.transform };
        go.AddComponent<InventoryInput>();

        // This is its own prefab, not a child of the player, and the plasma offer hands it out.
        // Apart from its sound, it differs from the free pistol only by CostsEnergy.
        PlasmaPistol = Prefab("PlasmaPistol");
        Details(PlasmaPistol.gameObject, "Plasma Pistol", "1 Energy", "Shoots one cell in sight for one energy.");
        var plasma = PlasmaPistol.gameObject.AddComponent<Pistol>();
        plasma.ImpactPrefab = BulletImpact;
        plasma.FireSoundName = "PlasmaFire";
        plasma.CostsEnergy = true;
        PlasmaPistol.gameObject.AddComponent<GunLOS>();

        // A melee weapon dealing 2, against the fist's 1; it reaches the player only through the
        // knuckles offer.
        SpikedKnuckles = Prefab("SpikedKnuckles");
        SpikedKnuckles.gameObject.AddComponent<MeleeWeapon>();
        SpikedKnuckles.gameObject.AddComponent<ApplyDamage>().Amount = 2;
    }

    static void MakeEnemies()
    {
        Rat = Prefab("Rat");
        Unit(Rat.gameObject, 2, "EnemyHurt", "EnemyDeath", "A rat. It hunts you once it notices you.");
        Hunter(Rat.gameObject);
        Rat.gameObject.AddComponent<Unaware>().AggroRadius = 3;
        var look = Rat.gameObject.AddComponent<AnimateMove>();
        look.IdleSprite = Art("RatIdle");
        look.MovingSprite = Art("RatMoving");
        // Unit already added a DropOnDeath with Splatter, so the rat carries two: one for the
        // splatter and one for a fading energy cell.
        Rat.gameObject.AddComponent<DropOnDeath>().DropPrefab = FadingEnergy;

        Bat = Prefab("Bat");
        // 1 hit point; besides hunting, it takes powerups and has its own EnergyPack.
        Unit(Bat.gameObject, 1, "EnemyHurt", "EnemyDeath", "A bat. It snatches energy cells.");
        Hunter(Bat.gameObject);
        Bat.gameObject.AddComponent<TakePowerup>();
        Bat.gameObject.AddComponent<EnergyPack>();
        var flap = Bat.gameObject.AddComponent<IdleSprites>();
        flap.Frame1 = Art("BatUp");
        flap.Frame2 = Art("BatDown");

        Lurker = Prefab("Lurker");
        Unit(Lurker.gameObject, 2, "EnemyHurt", "EnemyDeath", "A lurker. It burrows until it sees you or energy.");
        // Not a Hunter: its GoalMoveByValue sits with ValueEnergy rather than ValueHuntingPlayer.
        Lurker.gameObject.AddComponent<Animatable>().Animations = new List<AnimationCycle> { Cycle("Idle", 1), Cycle("Burrow", 1) };
        Lurker.gameObject.AddComponent<LurkerBurrow>();
        Lurker.gameObject.AddComponent<GoalMoveByValue>().MoveDistance = 1;
        Lurker.gameObject.AddComponent<ValueEnergy>();
        Lurker.gameObject.AddComponent<EatEnergyToEvolve>();
        Lurker.gameObject.AddComponent<EvolveGrow>();

        Wizard = Prefab("Wizard");
        Unit(Wizard.gameObject, 2, "EnemyHurt", "EnemyDeath", "A wizard. It winds up, then shoots.");
        // Hunter returns the goal, so ShowDebugInfo can be set on it here.
        Hunter(Wizard.gameObject).ShowDebugInfo = true;
        Wizard.gameObject.AddComponent<Animatable>().Animations = new List<AnimationCycle> { Cycle("Idle", 1), Cycle("WindUp", 1) };
        var shot = Wizard.gameObject.AddComponent<WindUpShot>();
        shot.ImpactPrefab = DrainBolt;
        shot.FireSoundName = "WizardFire";
        shot.WindUpSoundName = "WizardWindUp";

        Wall = Prefab("Wall");
        // Null sounds. Because its name is not Player, Unit still gives it a Splatter drop and a
        // sprite named Wall.
        var wall = Unit(Wall.gameObject, 1, null, null, "A crate. Walk or punch into it to push it.");
        wall.IsWall = true;
        wall.CanBeAttacked = false;
        wall.Invulnerable = true;
        wall.KillToWin = false;
        Wall.gameObject.AddComponent<Pushable>();
        // A crate never notices anything, so each turn it only waits.
        Wall.gameObject.AddComponent<Unaware>().AggroRadius = -1;
    }

    static void MakeOffers()
    {
        // Each entry is built in three steps. Offer makes the UpgradeOffer and returns its
        // transform, AddComponent adds the effect, and GetComponent fetches the UpgradeOffer back
        // for the list. Knuckles are offered on level 1 only, plasma from level 2 and the medkit
        // from level 3.
        Offers = new List<UpgradeOffer>
        {
            Offer("HealOffer", "Patch Up", "Restores all hit points and 2 energy.", 1, Deepest).gameObject.AddComponent<UpgradeHeal>().GetComponent<UpgradeOffer>(),
            Offer("EnergyOffer", "Bigger Battery", "One more energy, now and at most.", 1, Deepest).gameObject.AddComponent<UpgradeEnergyMax>().GetComponent<UpgradeOffer>(),
            Offer("KnucklesOffer", "Spiked Knuckles", "Bumping an enemy may hit for 2.", 1, 1).gameObject.AddComponent<UpgradeItem>().GetComponent<UpgradeOffer>(),
            Offer("PlasmaOffer", "Plasma Pistol", "A pistol that shoots for one energy (key 5).", 2, Deepest).gameObject.AddComponent<UpgradeEquip>().GetComponent<UpgradeOffer>(),
            Offer("MedkitOffer", "Medkit", "Restores all hit points and 2 energy.", 3, Deepest).gameObject.AddComponent<UpgradeHeal>().GetComponent<UpgradeOffer>(),
        };
        // Indices 2 and 3 are the knuckles and plasma entries, so they depend on the order above.
        Offers[2].GetComponent<UpgradeItem>().ItemPrefab = SpikedKnuckles;
        Offers[3].GetComponent<UpgradeEquip>().EquipmentPrefab = PlasmaPistol;
        // A pick removes one entry, so the open-ended offers stand in the list often enough that
        // three of them are left on every level screen down to the deepest level.
        var openEnded = new[] { Offers[0], Offers[1], Offers[3], Offers[4] };
        // Deepest / 2 is 4999, so i runs from 1 to 4998. That adds 4998 copies of the four, 19992
        // entries, plus the first five makes 19997, with the knuckles once.
        for (int i = 1; i < Deepest / 2; i++)
            Offers.AddRange(openEnded);
    }

    static Transform Prefab(string name)
    {
        return Engine.CreatePrefab(name).transform;
    }

    /// <summary>
    /// A new object under the parent.
    /// </summary>
    public static GameObject Child(GameObject parent, string name)
    {
        var child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }

    public static Sprite Art(string name)
    {
        // A sprite carries only a name, which is what Host prints for images, actors and level
        // hints.
        return new Sprite { name = name };
    }

    /// <summary>
    /// An effect that grows and vanishes on its own.
    /// </summary>
    static Transform Fx(string name)
    {
        var fx = Prefab(name);
        var pop = fx.gameObject.AddComponent<PopDisappear>();
        // Every effect built here gets LifeTime 0.2 and PopSize 0.5.
        pop.LifeTime = 0.2f;
        pop.PopSize = 0.5f;
        return fx;
    }

    static Actor Unit(GameObject go, int hp, string hurtSound, string deathSound, string description)
    {
        // Starts at full health: current and maximum both equal hp.
        var actor = go.AddComponent<Actor>();
        actor.HitPoints = hp;
        actor.MaxHitPoints = hp;
        actor.HurtSoundName = hurtSound;
        actor.DeathSoundName = deathSound;
        // The sprite is named after the object, e.g. Rat, and Host prints it after "showing".
        go.AddComponent<SpriteRenderer>().sprite = Art(go.name);
        go.AddComponent<Describable>().Description = description;
        go.AddComponent<DescribableActor>();
        if (go.name != "Player")
            go.AddComponent<DropOnDeath>().DropPrefab = Splatter;
        return actor;
    }

    static GoalMoveByValue Hunter(GameObject go)
    {
        // Moves one cell by the hunting value and turns toward the player; the goal is returned
        // for callers to adjust.
        var goal = go.AddComponent<GoalMoveByValue>();
        goal.MoveDistance = 1;
        go.AddComponent<ValueHuntingPlayer>();
        go.AddComponent<LookAtPlayerOrtho>();
        return goal;
    }

    /// <summary>
    /// A thing lying in a cell; with a type, one that is picked up on touch.
    /// </summary>
    static Transform Pickup(string name, string type, string description)
    {
        var pickup = Prefab(name);
        if (type != null)
        {
            var touch = pickup.gameObject.AddComponent<TouchPickup>();
            touch.PickupType = type;
            // Relies on PickupFX being registered, which Make does before any pickup is built.
            touch.OnPickupFXPrefab = ((GameObject)Resources.Load("PickupFX")).transform;
        }
        pickup.gameObject.AddComponent<CellContents>();
        var describable = pickup.gameObject.AddComponent<Describable>();
        describable.Description = description;
        describable.MainDescription = false;
        return pickup;
    }

    static GameObject Item(GameObject player, string name, string title, string cost, string description)
    {
        var item = Child(player, name);
        Details(item, title, cost, description);
        return item;
    }

    static void Details(GameObject item, string title, string cost, string description)
    {
        var details = item.AddComponent<WeaponUIDetails>();
        details.Title = title;
        details.Cost = cost;
        details.LongDescription = description;
        // Named from the title, e.g. "Burst Rifle picture".
        details.Sprite = Art(title + " picture");
    }

    static AnimationCycle Cycle(string name, int frames)
    {
        var cycle = new AnimationCycle { AnimationName = name, FrameDuration = 0.25f, Sprites = new List<Sprite>() };
        for (int i = 1; i <= frames; i++)
            cycle.Sprites.Add(Art(name + i));
        return cycle;
    }

    /// <summary>
    /// Binds six keys to the hex directions N, NE, SE, S, SW, NW.
    /// </summary>
    static void Bind(ActionInput input, params KeyCode[] keys)
    {
        var directions = new[] { FlatHexPoints.North, FlatHexPoints.NorthEast, FlatHexPoints.SouthEast,
                                 FlatHexPoints.South, FlatHexPoints.SouthWest, FlatHexPoints.NorthWest };
        input.bindings = new List<KeyDirectionBinding>();
        // Needs at least six keys: keys[i] pairs with directions[i], and any key beyond the sixth
        // is ignored.
        for (int i = 0; i < 6; i++)
            input.bindings.Add(new KeyDirectionBinding { PressKey = keys[i], Direction = new Vector2(directions[i].X, directions[i].Y) });
    }

    static Transform Offer(string name, string title, string description, int earliest, int latest)
    {
        var offer = Prefab(name).gameObject.AddComponent<UpgradeOffer>();
        offer.Title = title;
        offer.LongDescription = description;
        offer.Icon = Art(title + " icon");
        offer.EarliestLevel = earliest;
        offer.LatestLevel = latest;
        return offer.transform;
    }
}
