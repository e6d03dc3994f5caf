/*
 * Holds network connection settings (address, port, game name) as inspector fields, and on Start
 * caches the camera of the object named "Main Camera".
 */
using UnityEngine;
using System;

public class Connector1 : MonoBehaviour
{
	private Camera Camara1;
    public Controller1 controller;
    public string connectionIP = "127.0.0.1"; // servidor local (loopback address)
    public int connectionPort = 25001;
    public string gameName = "Brinovo.NitroWarrior2.0001";
	public string nombrePartida = String.Empty;
	
    private bool refreshing;
    private HostData[] hostData;


	void Start()
	{
		Camara1 = GameObject.Find("Main Camera").camera;
	
	}

}
