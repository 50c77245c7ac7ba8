/*
 * Thin wrappers over framework networking calls: byte-order conversion for signed and unsigned
 * integers, DNS lookup, and blocking TCP connects returned as Socket wrappers.
 */
using Replay.Common.Contracts.Sockets;
using System;
using System.Net;
using System.Net.Sockets;

namespace Replay.Common.Implementation.Sockets
{
	public class SocketsApi : ISocketsApi
	{
		public static short HostToNetworkOrder(short input)
		{
			return IPAddress.HostToNetworkOrder(input);
		}

		/// <summary>
		/// Unsigned overloads reinterpret the bits as the signed type of the same width, swap the
		/// bytes and cast back. On a little-endian host 0x1234 becomes 0x3412.
		/// </summary>
		public static ushort HostToNetworkOrder(ushort input)
		{
			return (ushort)IPAddress.HostToNetworkOrder((short)input);
		}

		public static int HostToNetworkOrder(int input)
		{
			return IPAddress.HostToNetworkOrder(input);
		}

		public static uint HostToNetworkOrder(uint input)
		{
			return (uint)IPAddress.HostToNetworkOrder((int)input);
		}

		public static long HostToNetworkOrder(long input)
		{
			return IPAddress.HostToNetworkOrder(input);
		}

		public static ulong HostToNetworkOrder(ulong input)
		{
			return (ulong)IPAddress.HostToNetworkOrder((long)input);
		}

		/// <summary>
		/// Same reinterpretation as the host-to-network overloads; swapping twice restores the
		/// original value.
		/// </summary>
		public static short NetworkToHostOrder(short input)
		{
			return IPAddress.NetworkToHostOrder(input);
		}

		public static ushort NetworkToHostOrder(ushort input)
		{
			return (ushort)IPAddress.NetworkToHostOrder((short)input);
		}

		public static int NetworkToHostOrder(int input)
		{
			return IPAddress.NetworkToHostOrder(input);
		}

		public static uint NetworkToHostOrder(uint input)
		{
			return (uint)IPAddress.NetworkToHostOrder((int)input);
		}

		public static long NetworkToHostOrder(long input)
		{
			return IPAddress.NetworkToHostOrder(input);
		}

		public static ulong NetworkToHostOrder(ulong input)
		{
			return (ulong)IPAddress.NetworkToHostOrder((long)input);
		}

		public IPAddress[] GetHostAddresses(string hostName)
		{
			return Dns.GetHostAddresses(hostName);
		}

		/// <summary>
		/// TcpClient.Connect tries the addresses in order until one accepts. Timeouts are set only
		/// after a successful connect and are truncated to whole milliseconds, so 2.5 seconds gives
		/// 2500. TimeSpan.Zero gives 0, which TcpClient treats as no timeout.
		/// </summary>
		public ISocket Connect(IPAddress[] ipAddresses, ushort port, TimeSpan readTimeout, TimeSpan writeTimeout)
		{
			TcpClient client = new TcpClient();
			try
			{
				client.Connect(ipAddresses, port);
				client.ReceiveTimeout = (int)readTimeout.TotalMilliseconds;
				client.SendTimeout = (int)writeTimeout.TotalMilliseconds;
			}
			catch
			{
				// On any failure the client is closed before rethrowing, so the unconnected client
				// is released.
				client.Close();
				throw;
			}
			return new Socket(client);
		}

		/// <summary>
		/// Same as the overload above, but keeps TcpClient's default timeouts.
		/// </summary>
		public ISocket Connect(IPAddress[] ipAddresses, ushort port)
		{
			TcpClient client = new TcpClient();
			try
			{
				client.Connect(ipAddresses, port);
			}
			catch
			{
				client.Close();
				throw;
			}
			return new Socket(client);
		}
	}
}
