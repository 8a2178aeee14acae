/*
 * Lays out the battle scene as a tree of objects: hidden prefabs for the ten cards, two spells and
 * their hand versions, then the game controller and camera, the inactive board with five lanes a
 * side and the enemy AI, the inactive main interface, the faction chooser, music and a fade panel.
 * Two dictionaries keyed by card type, one for board prefabs and one for hand prefabs, feed every
 * component field that wants a prefab. Creation order is also drawing order, which decides what an
 * active block panel covers.
 */
using System.Collections.Generic;
using System.Linq;
using Coffee.UIExtensions;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>Build index 1: the battle, laid out as the scripts read it.</summary>
public static class BattleScene
{
    /// <summary>The ten card types with their hp and damage.</summary>
    static readonly (string type, int hp, int damage)[] Cards =
    {
        ("Habitant", 3, 1), ("Warrior", 5, 2), ("Archer", 3, 3), ("Scout", 4, 2), ("Skeleton", 3, 1),
        ("Zombie", 5, 2), ("Berserk", 6, 4), ("Vampire", 7, 5), ("Wall", 8, 0), ("Wizard", 5, 6),
    };

    // Each faction holds four card types by rarity, 0 the commonest.
    static readonly string[] Alliance = { "Habitant", "Warrior", "Archer", "Scout" };
    static readonly string[] Undead = { "Skeleton", "Zombie", "Berserk", "Vampire" };
    static readonly string[] Magic = { "Wall", "Scout", "Archer", "Wizard" };
    static readonly string[] Spells = { "DamageUp", "HpUp" };
    static readonly string[] Lanes = { "center", "left 1", "left 2", "right 1", "right 2" };

    public static void Build()
    {
        // The prefabs lie under a hidden object, so that they neither run nor are found.
        GameObject prefabs = Layout.Obj("Prefabs", active: false);
        // Player slots get this placeholder, which animates; enemy slots get the plain one below,
        // of the same name and tag, and each card and spell prefab is handed both.
        GameObject emptyCard = Layout.Obj("Empty Card", prefabs, tag: "EmptyCard");
        emptyCard.AddComponent<Animator>();
        emptyCard.AddComponent<EmptyCardAnimate>();
        GameObject emptyCardEnemy = Layout.Obj("Empty Card", prefabs, tag: "EmptyCard");
        var board = new Dictionary<string, GameObject>();
        // Each type yields a prefab tagged with its type plus "Card", whose CardInfo copies the
        // table row; Berserk, for example, gets hp 6 and damage 4, while its Hp and Damage texts
        // start empty.
        foreach (var (type, hp, damage) in Cards)
        {
            GameObject card = Layout.Obj(type, prefabs, tag: type + "Card");
            CardInfo info = card.AddComponent<CardInfo>();
            info.name = type;
            info.hp = hp;
            info.damage = damage;
            GameObject faces = Layout.Obj("Card Information", card);
            Layout.Text<TextMeshPro>("Hp", faces, "");
            Layout.Text<TextMeshPro>("Damage", faces, "");
            DestroyedCard destroyed = card.AddComponent<DestroyedCard>();
            destroyed.emptyCard = emptyCard;
            destroyed.emptyCardEnemy = emptyCardEnemy;
            card.AddComponent<Animator>();
            card.AddComponent<CardAnimation>();
            board[type] = card;
        }
        // The two spells join the dictionary after the ten cards, so it ends with twelve keys;
        // unlike the cards, they get no tag here.
        DamageUpSpell damageUp = Layout.Obj("DamageUp", prefabs).AddComponent<DamageUpSpell>();
        damageUp.emptyCard = emptyCard;
        damageUp.emptyCardEnemy = emptyCardEnemy;
        board["DamageUp"] = damageUp.gameObject;
        HpUpSpell hpUp = Layout.Obj("HpUp", prefabs).AddComponent<HpUpSpell>();
        hpUp.emptyCard = emptyCard;
        hpUp.emptyCardEnemy = emptyCardEnemy;
        board["HpUp"] = hpUp.gameObject;
        var hand = new Dictionary<string, GameObject>();
        // Each of the twelve board keys gets a draggable hand prefab named with " Card" and tagged
        // type plus "Card", such as "Archer Card" tagged ArcherCard, the same tag as the Archer
        // board prefab.
        foreach (string type in board.Keys)
        {
            GameObject card = Layout.Obj(type + " Card", prefabs, tag: type + "Card");
            card.AddComponent<DragAndDrop>();
            card.AddComponent<CanvasGroup>();
            hand[type] = card;
        }

        GameController controller = Layout.Obj("Game Controller", tag: "GameController").AddComponent<GameController>();
        GameObject mainCamera = Layout.Obj("Main Camera");
        Animator cameraAnim = mainCamera.AddComponent<Animator>();
        AudioSource cameraSound = mainCamera.AddComponent<AudioSource>();
        cameraSound.clip = Layout.Clip("camera", 1f);

        // The board: the lanes are Fight's children 0 (player) and 1 (enemy); every lane and slot
        // starts with a placeholder.
        GameObject boardObject = Layout.Obj("Board", active: false);
        Fight fight = boardObject.AddComponent<Fight>();
        GameObject player = Layout.Obj("player", boardObject);
        player.AddComponent<Animator>();
        GameObject enemy = Layout.Obj("enemy", boardObject);
        enemy.AddComponent<Animator>();
        GameObject playerBaf = Layout.Obj("player Baf", boardObject);
        GameObject enemyBaf = Layout.Obj("enemy Baf", boardObject);
        AI_enemy ai = Layout.Obj("Enemy AI", boardObject).AddComponent<AI_enemy>();
        // Pick keeps the faction's rarity order, so index 0 is the commonest; Magic reuses the
        // very Scout and Archer prefabs that Alliance holds.
        ai.Alliance = Pick(board, Alliance);
        ai.Undead = Pick(board, Undead);
        ai.Magic = Pick(board, Magic);
        ai.Spells = Pick(board, Spells);
        // Index i names the same lane on all four sides, so ai.EnemyBoard[i] and
        // ai.EnemySpellBoard[i] face player lane i; both arrays are written by index and must
        // already hold at least five entries.
        for (int i = 0; i < Lanes.Length; i++)
        {
            // Slot creates the lane with its placeholder first, so each lane's first child is that
            // copy; player sides use emptyCard, enemy sides emptyCardEnemy.
            DropZone3D lane = Slot<DropZone3D>(player, Lanes[i], emptyCard);
            lane.warrior = board["Warrior"];
            lane.wizard = board["Wizard"];
            lane.archer = board["Archer"];
            lane.habitant = board["Habitant"];
            lane.berserk = board["Berserk"];
            lane.scout = board["Scout"];
            lane.skeleton = board["Skeleton"];
            lane.wall = board["Wall"];
            lane.vampire = board["Vampire"];
            lane.zombie = board["Zombie"];
            ai.EnemyBoard[i] = Slot<EnemyZone>(enemy, Lanes[i], emptyCardEnemy).gameObject;
            DropZone3D_ForBaf buffSlot = Slot<DropZone3D_ForBaf>(playerBaf, Lanes[i], emptyCard);
            buffSlot.damageUp = board["DamageUp"];
            buffSlot.hpUp = board["HpUp"];
            buffSlot.emptyCard = emptyCard;
            ai.EnemySpellBoard[i] = Slot<EnemyZoneBaf>(enemyBaf, Lanes[i], emptyCardEnemy).gameObject;
        }

        // The main interface; the block panel draws over what comes before it.
        GameObject mainInterface = Layout.Obj("Main Interface", active: false);
        controller.PlayerHpTower = Tower("Player Tower", mainInterface);
        controller.EnemyHpTower = Tower("Enemy Tower", mainInterface);
        controller.actionsText = Layout.Text<TextMeshProUGUI>("Actions", mainInterface, "");
        // Commands find the hand by this name and treat its children as the cards, counted from 0.
        GameObject handZone = Layout.Obj("hand", mainInterface, tag: "PlayerCardsZone");
        DropZone dropZone = handZone.AddComponent<DropZone>();
        StartCards startCards = handZone.AddComponent<StartCards>();
        // Chained assignment gives DropZone and StartCards one shared array per faction, not two
        // copies.
        dropZone.Alliance = startCards.Alliance = Pick(hand, Alliance);
        dropZone.Undead = startCards.Undead = Pick(hand, Undead);
        dropZone.Magic = startCards.Magic = Pick(hand, Magic);
        dropZone.Spells = startCards.Spells = Pick(hand, Spells);
        Layout.Button("Fight", mainInterface).onClick = fight.FightCards;
        fight.PlayerBeatTowerText = BeatTowerText("Player Beat Tower", mainInterface);
        fight.EnemyBeatTowerText = BeatTowerText("Enemy Beat Tower", mainInterface);
        // The panel comes after the towers, actions text, hand, Fight button and both beat texts,
        // so when active it covers them and the whole board, while Enemy Turn, Your Turn and the
        // settings controls made after it stay usable; controller and Fight share this one panel.
        controller.BlockPanel = fight.BlockPanel = Layout.Obj("Block Panel", mainInterface, active: false);
        controller.EnemyTurn = Layout.Obj("Enemy Turn", mainInterface, active: false).AddComponent<Animator>();
        controller.YourTurn = Layout.Obj("Your Turn", mainInterface, active: false).AddComponent<Animator>();

        Button settings = Layout.Button("Settings", mainInterface);
        Button mainMenu = Layout.Button("Main Menu", mainInterface);
        ToTheScren toMenu = mainMenu.gameObject.AddComponent<ToTheScren>();
        // The lambda captures toMenu, so the click goes to this button's own ToTheScren with build
        // index 0.
        mainMenu.onClick = () => toMenu.SceneLoad(0);
        // The music text, music slider and Back start hidden while Settings and Main Menu show;
        // both components below receive the same five objects.
        GameObject musicText = Layout.Text<TextMeshProUGUI>("Music Text", mainInterface, "Music", active: false).gameObject;
        Slider musicSlider = Layout.Slider("Music Slider", mainInterface, active: false);
        Button back = Layout.Button("Back", mainInterface, active: false);
        SettingsButton2 showSettings = settings.gameObject.AddComponent<SettingsButton2>();
        BackToMenu2 hideSettings = back.gameObject.AddComponent<BackToMenu2>();
        showSettings.settingsButton = hideSettings.settingsButton = settings.gameObject;
        showSettings.mainMenuButton = hideSettings.mainMenuButton = mainMenu.gameObject;
        showSettings.MusicText = hideSettings.MusicText = musicText;
        showSettings.Slider = hideSettings.Slider = musicSlider.gameObject;
        showSettings.backButton = hideSettings.backButton = back.gameObject;
        settings.onClick = showSettings.showSettings;
        back.onClick = hideSettings.backToMenu;
        // Layout.Slider starts this slider at 1, and the engine scales each frame's game time by
        // Time.timeScale.
        Slider timeScale = Layout.Slider("Time Scale", mainInterface);
        timeScale.onValueChanged = timeScale.gameObject.AddComponent<Demo_DissolveEffectForUGUI>().SetTimeScale;

        // The chooser is an active root made after the inactive board and main interface, and
        // receives both of them plus the camera sound.
        GameObject chooser = Layout.Obj("Faction Chooser");
        ChooseClass chooseClass = chooser.AddComponent<ChooseClass>();
        chooseClass.MainInterface = mainInterface;
        chooseClass.Board = boardObject;
        chooseClass.cameraSound = cameraSound;
        Layout.Button("Alliance", chooser).onClick = chooseClass.ChooseAlliance;
        Layout.Button("Undead", chooser).onClick = chooseClass.ChooseUndead;
        Layout.Button("Magic", chooser).onClick = chooseClass.ChooseMagic;

        fight.PlayerTowerHp = controller.PlayerHpTower;
        fight.EnemyTowerHp = controller.EnemyHpTower;
        fight.cameraAnim = cameraAnim;
        // The ram source sits on the board object, and both clips are silent, 2 and 1 seconds
        // long.
        fight.Ram = boardObject.AddComponent<AudioSource>();
        fight.StartGame = Layout.Clip("start", 2f);
        fight.RamSound = Layout.Clip("ram", 1f);
        fight.enemyController = ai;

        // This is the hidden music slider of the settings group, so battle volume is set there.
        musicSlider.onValueChanged = Layout.Music("Battle Theme").SetVolume;
        Layout.Fade();
    }

    /// <summary>
    /// Looks each type up in order; a type missing from the dictionary throws KeyNotFoundException.
    /// </summary>
    static GameObject[] Pick(Dictionary<string, GameObject> prefabs, string[] types) => types.Select(type => prefabs[type]).ToArray();

    /// <summary>A lane or slot of that name holding a placeholder.</summary>
    static T Slot<T>(GameObject side, string name, GameObject placeholder) where T : Component, new()
    {
        // The copy takes the slot's position and the placeholder's own rotation and becomes the
        // slot's child; T is attached only afterwards, when the slot already holds it.
        GameObject slot = Layout.Obj(name, side);
        Object.Instantiate(placeholder, slot.transform.position, placeholder.transform.rotation, slot.transform);
        return slot.AddComponent<T>();
    }

    static TowerDetail Tower(string name, GameObject parent)
    {
        TowerDetail tower = Layout.Obj(name, parent).AddComponent<TowerDetail>();
        tower.TextHpTower = Layout.Text<TextMeshProUGUI>("Hp", tower.gameObject, "");
        tower.WinText = Layout.Text<TextMeshProUGUI>("Win Text", tower.gameObject, "", active: false);
        return tower;
    }

    static GameObject BeatTowerText(string name, GameObject parent)
    {
        GameObject text = Layout.Text<TextMeshProUGUI>(name, parent, "").gameObject;
        text.AddComponent<Animator>();
        return text;
    }
}
