using System;
using Microsoft.VisualC;
using System.Runtime.InteropServices;
namespace ChrRemote
{
	#region Delegates
	/// <summary>	Represents the method that will handle the OnRemoteMethodLoad event of an ChrRuntimeRemoteListener.	</summary>
	[return: MarshalAs(UnmanagedType.U1)]
	public delegate bool MethodLoad(String Filename);
	/// <summary>	Represents the method that will handle the OnRemoteMethodStart event of an ChrRuntimeRemoteListener.	</summary>
	[return: MarshalAs(UnmanagedType.U1)]
	public delegate bool MethodStart();
	/// <summary>	Represents the method that will handle the OnRemoteMethodStop event of an ChrRuntimeRemoteListener.	</summary>
	[return: MarshalAs(UnmanagedType.U1)]
	public delegate bool MethodStop();
	/// <summary>	Represents the method that will handle the OnRemoteMethodAbord event of an ChrRuntimeRemoteListener.	</summary>
	[return: MarshalAs(UnmanagedType.U1)]
	public delegate bool MethodAbord();
	/// <summary>	Represents the method that will handle the OnRemoteLock event of an ChrRuntimeRemoteListener.	</summary>
	[return: MarshalAs(UnmanagedType.U1)]
	public delegate bool Lock();
	#endregion
	/// <summary>	Specifies the class that is used as CommandListener instance.	</summary>
	public class ChrRuntimeRemoteListener : ChrCommandListener
	{
		#region Events
		public event MethodLoad OnRemoteMethodLoad;
		
		/// <summary>
		/// The result is marshalled as a one-byte bool, as with every raise method and delegate
		/// here.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		[System.Runtime.CompilerServices.SpecialName]
		protected bool raise_OnRemoteMethodLoad(String value0) {
			// Reading the event into a local first means a handler removed on another thread
			// between the null check and the call cannot leave a null delegate to invoke.
			MethodLoad copy = OnRemoteMethodLoad;
			// When several handlers are subscribed, all of them run in order, but only the last
			// one's result is returned.
			if (copy != null)
				return copy(value0);
			// A command with no subscriber reports failure rather than success.
			return false;
		}
		public event MethodStart OnRemoteMethodStart;
		
		[return: MarshalAs(UnmanagedType.U1)]
		[System.Runtime.CompilerServices.SpecialName]
		protected bool raise_OnRemoteMethodStart() {
			MethodStart copy = OnRemoteMethodStart;
			if (copy != null)
				return copy();
			return false;
		}
		public event MethodStop OnRemoteMethodStop;
		
		[return: MarshalAs(UnmanagedType.U1)]
		[System.Runtime.CompilerServices.SpecialName]
		protected bool raise_OnRemoteMethodStop() {
			MethodStop copy = OnRemoteMethodStop;
			if (copy != null)
				return copy();
			return false;
		}
		public event MethodAbord OnRemoteMethodAbord;
		
		[return: MarshalAs(UnmanagedType.U1)]
		[System.Runtime.CompilerServices.SpecialName]
		protected bool raise_OnRemoteMethodAbord() {
			MethodAbord copy = OnRemoteMethodAbord;
			if (copy != null)
				return copy();
			return false;
		}
		public event Lock OnRemoteLock;
		
		[return: MarshalAs(UnmanagedType.U1)]
		[System.Runtime.CompilerServices.SpecialName]
		protected bool raise_OnRemoteLock() {
			Lock copy = OnRemoteLock;
			if (copy != null)
				return copy();
			return false;
		}
		#endregion

		public ChrRuntimeRemoteListener() {
		}
	}
}
