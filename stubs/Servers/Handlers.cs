// Stand-in servers: the handler attributes, and the reflection that finds the handlers in any class
// of this assembly, so a new file adds handlers without editing the services.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace Servers
{
	/// <summary>POST /path: <c>static HttpReply X(HttpRequestCtx c)</c>.</summary>
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
	public class HttpAttribute : Attribute
	{
		public readonly string Path;
		public HttpAttribute(string path) { Path = path; }
	}

	/// <summary>GET of a file whose name matches the pattern (one '*'): <c>static byte[] X(HttpRequestCtx c)</c>,
	/// null = 404.</summary>
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
	public class HttpGetAttribute : Attribute
	{
		public readonly string Pattern;
		public HttpGetAttribute(string pattern) { Pattern = pattern; }
	}

	public abstract class MsgAttribute : Attribute
	{
		public readonly int Id;
		protected MsgAttribute(int id) { Id = id; }
	}

	/// <summary>Game-server request: <c>static void X(GsConn c, C2GSxxx ask)</c>.</summary>
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
	public class GsAttribute : MsgAttribute { public GsAttribute(int id) : base(id) { } }

	/// <summary>Battle-server request: <c>static void X(BsConn c, C2GSxxx ask)</c>.</summary>
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
	public class BsAttribute : MsgAttribute { public BsAttribute(int id) : base(id) { } }

	/// <summary>UDP datagram: <c>static void X(UdpCtx c)</c>.</summary>
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
	public class UdpAttribute : MsgAttribute { public UdpAttribute(int opcode) : base(opcode) { } }

	/// <summary>Runs after a game-server login was answered: <c>static void X(GsConn c)</c> (pushes after login).</summary>
	[AttributeUsage(AttributeTargets.Method)]
	public class GsLoggedInAttribute : Attribute { }

	/// <summary>Runs when a game or battle connection has closed: <c>static void X(Conn c)</c>.</summary>
	[AttributeUsage(AttributeTargets.Method)]
	public class ConnClosedAttribute : Attribute { }

	/// <summary>Runs on every World.Reset, by Order: <c>static void X(World w)</c>; sets up and seeds its own state.</summary>
	[AttributeUsage(AttributeTargets.Method)]
	public class SeedAttribute : Attribute
	{
		public readonly int Order;
		public SeedAttribute(int order = 0) { Order = order; }
	}

	public static class Handlers
	{
		/// <summary>Every static method of this assembly carrying T, once per attribute.</summary>
		public static List<(T attr, MethodInfo method)> Find<T>() where T : Attribute
		{
			lock (found)
				if (found.TryGetValue(typeof(T), out object known))
					return (List<(T, MethodInfo)>)known;
			List<(T, MethodInfo)> list = new List<(T, MethodInfo)>();
			foreach (Type t in typeof(Handlers).Assembly.GetTypes())
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					foreach (T a in m.GetCustomAttributes<T>())
						list.Add((a, m));
			list = list.OrderBy(e => e.Item2.DeclaringType.FullName).ThenBy(e => e.Item2.Name).ToList();
			lock (found)
				found[typeof(T)] = list;
			return list;
		}

		static readonly Dictionary<Type, object> found = new Dictionary<Type, object>();

		/// <summary>One handler per key; a second one for the same key is a mistake worth stopping for.</summary>
		public static Dictionary<K, MethodInfo> Table<T, K>(Func<T, K> key) where T : Attribute
		{
			Dictionary<K, MethodInfo> table = new Dictionary<K, MethodInfo>();
			foreach ((T a, MethodInfo m) in Find<T>())
			{
				K k = key(a);
				if (table.TryGetValue(k, out MethodInfo other))
					throw new InvalidOperationException(typeof(T).Name + " " + k + ": both " + Describe(other) + " and " + Describe(m));
				table[k] = m;
			}
			return table;
		}

		public static string Describe(MethodInfo m)
		{
			return m.DeclaringType.Name + "." + m.Name;
		}

		/// <summary>Invokes a static handler, rethrowing what the handler itself threw.</summary>
		public static object Call(MethodInfo m, params object[] args)
		{
			try
			{
				return m.Invoke(null, args);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}

		/// <summary>Calls every method carrying T (hooks: GsLoggedIn ...).</summary>
		public static void CallAll<T>(params object[] args) where T : Attribute
		{
			foreach ((T a, MethodInfo m) in Find<T>())
				Call(m, args);
		}
	}
}
