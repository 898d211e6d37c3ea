// The start: plays the engine's part for the first StandardMode level, on the stand-ins in stubs/. The car is
// driven by hand, as the physics engine would report it: staying in both triggers of each spot in turn.
using System;
using MadLevelManager;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    const float Frame = 0.02f;

    public static void Main()
    {
        Host.SceneLoaded = Scene.Fill;
        PlayerData player = Scene.Player();
        Host.Frame(Frame);
        int before = player.Dollars;

        MadLevel.LoadLevelByName("Level1");
        for (int i = 0; i < 1000 && SceneManager.GetSceneAt(0).name != "Gameplay"; i++) Host.Frame(Frame);
        Console.WriteLine("Playing " + MadLevel.currentLevelName + " of " + MadLevel.currentGroupName);
        Host.Frame(Frame);

        Collider car = GameObject.FindGameObjectWithTag("VehicleCollider").GetComponent<Collider>();
        for (GameObject trigger; (trigger = GameObject.FindGameObjectWithTag("Trigger1")) != null; Host.Frame(Frame))
        {
            trigger.SendMessage("OnTriggerStay", car);
            GameObject.FindGameObjectWithTag("Trigger2").SendMessage("OnTriggerStay", car);
            Host.Frame(Frame);
            Console.WriteLine("Parked in spot " + ParkingScript.Instance.TimeParked);
        }

        bool drivable = PlayerVehicleSpawner.Instance.PlayerVehicle.GetComponent<RCC_CarControllerV3>().canControl;
        Console.WriteLine("Level done: the car can be driven: " + drivable + ", the guide arrow shows: " + GuideArrow.Instance.gameObject.activeSelf);
        Console.WriteLine("Money before: " + before + ", after the completion reward: " + player.Dollars);
    }
}
