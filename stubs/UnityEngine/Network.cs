// Stand-in for the Unity engine's legacy networking (UnityEngine): one loopback peer and a master server kept in this process.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Server start, host registration and host-list requests queue lambdas on Engine.pendientes
	/// that call Engine.Difundir with the matching message, and Reiniciar resets the server flag
	/// and both host lists.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method)]
	public class RPCAttribute : Attribute { }

	public enum RPCMode { Server, Others, OthersBuffered, All, AllBuffered }

	public enum MasterServerEvent { RegistrationSucceeded, HostListReceived }

	public enum NetworkDisconnection { Disconnected }

	public enum NetworkConnectionError { NoError }

	public struct NetworkPlayer { }

	public struct NetworkMessageInfo { }

	public class BitStream
	{
		public bool isWriting;
		/// <summary>
		/// These Serialize bodies are empty and leave the value untouched, whereas Unity writes or
		/// reads it through the stream.
		/// </summary>
		public void Serialize(ref Vector3 value) { }
		public void Serialize(ref Quaternion value) { }
		public void Serialize(ref float value) { }
	}

	public class HostData
	{
		public string gameType;
		public int connectedPlayers;
	}

	public class NetworkView : Behaviour
	{
		public bool isMine => true;
		public NetworkPlayer owner => new NetworkPlayer();

		// To All, AllBuffered and (on the server) Server: the [RPC] method of that name on this object's scripts, at once.
		public void RPC(string name, RPCMode mode, params object[] args)
		{
			if (mode == RPCMode.All || mode == RPCMode.AllBuffered || (mode == RPCMode.Server && Network.isServer))
				Engine.Enviar(gameObject, name, args);
		}

		// A given player: there are no connections, so no one.
		public void RPC(string name, NetworkPlayer target, params object[] args) { }
	}

	public static class Network
	{
		public static bool isServer { get; private set; }
		public static NetworkPlayer[] connections => new NetworkPlayer[0];

		internal static void Reiniciar()
		{
			isServer = false;
			MasterServer.hosts.Clear();
			MasterServer.lista = null;
		}

		public static NetworkConnectionError InitializeServer(int connections, int listenPort, bool useNat)
		{
			isServer = true;
			Engine.pendientes.Add(() => Engine.Difundir("OnServerInitialized"));
			return NetworkConnectionError.NoError;
		}

		public static bool HavePublicAddress() => false;
		public static void Connect(HostData hostData) { }
		public static void Disconnect() => isServer = false;
		public static Object Instantiate(Object prefab, Vector3 position, Quaternion rotation, int group) => Object.Instantiate(prefab, position, rotation);
	}

	public static class MasterServer
	{
		internal static readonly List<HostData> hosts = new List<HostData>();
		internal static HostData[] lista;

		public static void ClearHostList() => lista = null;

		public static void RequestHostList(string gameTypeName) => Engine.pendientes.Add(() =>
		{
			lista = hosts.Where(h => h.gameType == gameTypeName).ToArray();
			Engine.Difundir("OnMasterServerEvent", MasterServerEvent.HostListReceived);
		});

		public static HostData[] PollHostList() => lista ?? new HostData[0];

		public static void RegisterHost(string gameTypeName, string gameName, string comment)
		{
			UnregisterHost();
			hosts.Add(new HostData { gameType = gameTypeName, connectedPlayers = 1 });
			Engine.pendientes.Add(() => Engine.Difundir("OnMasterServerEvent", MasterServerEvent.RegistrationSucceeded));
		}

		public static void UnregisterHost() => hosts.Clear();
	}
}
