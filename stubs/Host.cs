// Stand-in for the host program, which can't be had here: its plugin interface, its PhoneCall and its
// main form, and a start that loads the plugin, tells it of calls and asks its locks as the host would.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ITapiRexNotificationPlugin
{
	public interface _Plugin
	{
		void ShowAbout();
		bool Init(ref object frmParent);
		void ShowHelp();
		bool hasOptions{get;}
		bool IncomingCall(int CallID,ref string sActionLinks);
		void ActionLinkCallback(ref string sAction);
		void ShowOptions();
		bool get_IsFunctionLocked(string sFunctionKey);
		bool CallAnswered(int CallID);
		bool CallDisconnected(int CallID);
		bool OutgoingCall(int CallID);
	}

	public interface Plugin:_Plugin
	{
	}

	public class PhoneCall
	{
		public int CallID;
		public string CallerID;
		public string OriginalCallerID;
	}

	public class MainForm:Form
	{
		public Dictionary<int,PhoneCall> Calls=new Dictionary<int,PhoneCall>();

		public PhoneCall GetCallByID(int CallID)
		{
			return Calls[CallID];
		}

		static void Main(string[] args)
		{
			Plugin plugin=(Plugin)Activator.CreateInstance(Type.GetType("TapiRexDotNetSample.Plugin,TapiRexDotNetSample"));
			MainForm form=new MainForm();
			object frmParent=form;
			plugin.Init(ref frmParent);
			plugin.ShowAbout();
			for(int i=0;i<args.Length;i++)
			{
				PhoneCall call=new PhoneCall();
				call.CallID=i;
				call.CallerID=args[i];
				call.OriginalCallerID=args[i];
				form.Calls[i]=call;
				string sActionLinks="";
				plugin.IncomingCall(i,ref sActionLinks);
				foreach(string sLink in sActionLinks.Split('|'))
				{
					string sAction=sLink;
					plugin.ActionLinkCallback(ref sAction);
					Console.WriteLine(sLink+" -> \""+sAction+"\"");
				}
			}
			foreach(string sKey in new string[]{"DataConnection","EditContacts","Contacts"})
			{
				Console.WriteLine(sKey+" locked: "+plugin.get_IsFunctionLocked(sKey));
			}
		}
	}
}
