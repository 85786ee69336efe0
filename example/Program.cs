/*
 * Plays the game through Host: Main calls the menu's handlers in turn and, after each, Menu runs
 * one 0.1 s frame and prints the active panels, coins, shown track card and car locks. Once a
 * handler asks for the race, frames run until Host loads GamePlay, and Race runs frames while
 * Drive feeds every racer checkpoints until RaceManager reports completion. The static menu field
 * must be looked up again after each load, since Host.Load destroys the old scene's objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: registers the scenes, loads the main menu and plays a short session as a player would,
/// calling the handlers that the buttons call and running frames, then races and comes back to the menu,
/// printing what each step shows.
/// </summary>
public static class Program
{
    static mainmenuscript menu;

    public static void Main()
    {
        // Register must come first: Host.Load finds a scene's builder by its index among the
        // registered names.
        Scenes.Register();
        Host.Load("MainMenu");
        menu = Find<mainmenuscript>();
        Menu("menu opens");
        menu.canvas_switch(menu.menu2);
        Menu("level selection");
        menu.track_switch(1);
        Menu("next track");
        menu.enable_locked();
        Menu("locked track tapped");
        menu.dis_locked();
        menu.track_switch(-1);
        menu.track_switch(-1);
        Menu("previous track twice, wrapping");
        menu.track_switch(1);
        menu.canvas_switch(menu.menu3);
        Menu("car selection");
        menu.locked_car_en(0);
        Menu("car 2 tapped");
        menu.locked_buy();
        Menu("store");
        menu.store_();
        menu.canvas_switch(menu.menu1);
        // Host.keys holds the keys down during the frame Menu runs next; clearing it right after
        // makes escape count for that one frame.
        Host.keys.Add("escape");
        Menu("back key");
        Host.keys.Clear();
        menu.exit_return();
        Menu("exit dialog closed");
        menu.moreapp_link();
        Find<level_object_loader>().activate();
        Menu("scenery swapped");
        menu.canvas_switch(menu.menu2);
        menu.game_play();
        Menu("play");
        // Host carries out a requested scene load at the end of a frame, which changes Host.scene
        // and ends this loop.
        while (Host.scene == "MainMenu")
            Host.Frame(0.1f);
        Race();
        RaceUI.instance.Exit2();
        // This frame lets Host load whatever scene Exit2 asked for before the menu is looked up
        // again.
        Host.Frame(0.1f);
        menu = Find<mainmenuscript>();
        Menu("back from the race");
        menu.track_switch(1);
        Menu("next track");
        menu.canvas_switch(menu.menu3);
        menu.locked_car_en(0);
        Menu("car 2 tapped");
        menu.purchase_Car(0);
        Menu("car 2 bought");
        menu.buggy_switch(menu.car2);
        Find<selected_car>().click(2);
        Menu("car 2 chosen");
    }

    /// <summary>Runs the race frame by frame, standing in for the physics, until the player finishes.</summary>
    static void Race()
    {
        RaceUI ui = RaceUI.instance;
        Dictionary<GameObject, float> driven = new Dictionary<GameObject, float>();
        // On frame 1 the header can count the racers because RaceManager.Start spawned them in
        // that frame's Start pass.
        for (int frame = 1; !RaceManager.instance.raceCompleted; frame++)
        {
            Host.Frame(0.1f);
            Drive(driven);
            if (frame == 1)
                Console.WriteLine("race: " + RankManager.instance.totalRacers + " racers in " + Shared_Data_info.Shared_Data.playervehicle
                    + ", " + RaceManager.instance.totalLaps + " laps");
            // With 0.1 s frames, every 25th frame prints the HUD once per 2.5 s of game time.
            if (frame % 25 == 0)
            {
                Console.WriteLine("HUD | " + ui.rank.text + " | " + ui.lap.text + " | " + ui.currentLapTime.text + " | " + ui.previousLapTime.text
                    + " | " + ui.totalTime.text + " | " + ui.currentSpeed.text + " | " + ui.currentGear.text
                    + " | input " + (GameObject.Find("EventSystem") ? "on" : "off"));
                Console.WriteLine("standings | " + string.Join(" | ", ui.raceStandings.Select(r => r.inRacePos.text).Where(t => t != "")));
            }
            if (frame == 60)
            {
                GameObject.Find("Pause_UI").GetComponent<Button>().onClick.Invoke();
                Console.WriteLine("paused | pause panel " + ui.pausePanel.activeSelf + ", HUD " + ui.currentSpeed.gameObject.activeInHierarchy);
                ui.PauseResume();
                Console.WriteLine("resumed | pause panel " + ui.pausePanel.activeSelf + ", HUD " + ui.currentSpeed.gameObject.activeInHierarchy);
            }
        }
        // An extra frame lets behaviours turned on when the race completed run Start and Update
        // before the results are read.
        Host.Frame(0.1f);
        Console.WriteLine("results | " + string.Join(" | ", ui.raceStandings.Where(r => r.pos.text != "")
            .Select(r => r.pos.text + ". " + r.name.text + " " + r.time.text)));
        Console.WriteLine("results | " + ui.fail_success.text + " | coins " + PlayerPrefs.GetInt("economy") + " | next " + ui.Fail_next.activeSelf
            + " | rate prompt " + (GameObject.Find("RateUs") ? "shown" : "hidden") + " | tracks completed " + PlayerPrefs.GetInt("track_completed"));
    }

    /// <summary>Each racer moves through the checkpoints at its own pace in game time.</summary>
    static void Drive(Dictionary<GameObject, float> driven)
    {
        foreach (RankManager.RacerRank entry in RankManager.instance.racerRanks)
        {
            GameObject racer = entry.racer;
            // The player's pace is 1; Opponent n gets 1 - 0.08n, so Opponent 3 has pace 0.76:
            // speed 76, gear (int)3.04 = 3, nitro 0.38, and about 0.076 of a checkpoint per 0.1 s
            // frame.
            float pace = racer.tag == "Player" ? 1f : 1f - 0.08f * int.Parse(racer.name.Substring("Opponent ".Length));
            Car_Controller car = racer.GetComponent<Car_Controller>();
            car.currentSpeed = 100f * pace;
            car.currentGear = (int)(4f * pace);
            car.nitroCapacity = pace / 2f;
            driven.TryGetValue(racer, out float done);
            // Host scales deltaTime by timeScale, so while the race is paused no racer moves.
            done += Time.deltaTime * pace;
            if (done >= 1f)
            {
                // Keeping the remainder carries extra progress into the next checkpoint instead of
                // losing it.
                done -= 1f;
                racer.GetComponent<Statistics>().checkpoint++;
            }
            driven[racer] = done;
        }
    }

    static T Find<T>() where T : UnityEngine.Object
    {
        // Takes the first object found; with none, indexing the empty array throws.
        return (T)UnityEngine.Object.FindObjectsOfType(typeof(T))[0];
    }

    /// <summary>Runs a frame, then prints what was done and what the menu shows.</summary>
    static void Menu(string step)
    {
        Host.Frame(0.1f);
        GameObject[] panels = { menu.menu1, menu.menu2, menu.menu3, menu.exit, menu.store, menu.Loadingcanvas,
            menu.Locked, menu.Locked_car, menu.buycar, menu.buycar1 };
        string line = step + " | panels: " + string.Join(", ", panels.Where(p => p.activeInHierarchy).Select(p => p.name))
            + " | coins: " + Find<economy_set>().txt.text;
        GameObject card = menu.Track.FirstOrDefault(t => t.activeInHierarchy);
        if (card)
        {
            track_selection shown = card.GetComponent<track_selection>();
            line += " | track " + shown.track + ": " + shown.LapText.text + " laps, " + shown.opponent_.text + " opponents"
                + (shown.Lock.activeSelf ? ", locked" : "");
        }
        if (menu.menu3.activeInHierarchy)
        {
            // GameObject.Find sees only active objects, so a Next button is found, and printed as
            // bought, only once something has activated it.
            line += " | " + Shared_Data_info.Shared_Data.playervehicle + " | car 2 " + (GameObject.Find("Next (1)") ? "bought" : "locked at " + menu.carprice.text)
                + ", car 3 " + (GameObject.Find("Next (2)") ? "bought" : "locked at " + menu.car1price.text);
        }
        Console.WriteLine(line);
    }
}
