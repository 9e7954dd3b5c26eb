/*
 * Serves as a COM-visible call-notification plugin. Init stores the host form, and IncomingCall
 * uses that form to fetch the call record, shows its caller details and hands back action labels.
 * The host later passes one chosen label to ActionLinkCallback. Init must run before IncomingCall.
 */
using System.Windows.Forms;
using ITapiRexNotificationPlugin;

namespace TapiRexDotNetSample
{
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	public class Plugin:ITapiRexNotificationPlugin.Plugin,ITapiRexNotificationPlugin._Plugin
	{
		/// <summary>
		/// Holds the host form from Init and stays null until Init runs.
		/// </summary>
		private object frmTRexMainForm=null;

		public Plugin()
		{
		}

		public void ShowAbout()
		{
			MessageBox.Show("TapiRex .Net Notification Plugin Sample by Example Vendor Ltd., 2005");
		}
	
		public bool Init(ref object frmParent)
		{
			frmTRexMainForm=frmParent;
			return true;
		}

		public void ShowHelp()
		{
		}
		
		public bool hasOptions
		{
			get
			{
				return false;
			}
		}

		public bool IncomingCall(int CallID,ref string sActionLinks)
		{
			object [] args={CallID};
			// Calls the host's GetCallByID late-bound, because the form is typed only as object.
			ITapiRexNotificationPlugin.PhoneCall call=(ITapiRexNotificationPlugin.PhoneCall)frmTRexMainForm.GetType().InvokeMember("GetCallByID",System.Reflection.BindingFlags.InvokeMethod,null,frmTRexMainForm,args);
			
			MessageBox.Show(".Net Sample Plugin: Incoming call from: "+call.CallerID+" (Original: "+call.OriginalCallerID+" CallDBID: "+call.CallID+")");

			// Labels are separated by "|", and each one must match a case in ActionLinkCallback.
			sActionLinks="Open X|Stop Y";


			return true;
		}

		public void ActionLinkCallback(ref string sAction)
		{
			switch(sAction)
			{
				case "Open X":
					MessageBox.Show("execute action \"Open X\"");
					// Only "Open X" clears sAction, while "Stop Y" leaves it unchanged.
					sAction="";
					break;
				case "Stop Y":
					MessageBox.Show("execute action \"Stop Y\"");
					break;
			}
		}

		public void ShowOptions()
		{
		}

		public bool get_IsFunctionLocked
			(
			string sFunctionKey
			)
		{
			switch(sFunctionKey)
			{
					//prevent users connecting to TRex Datalink
				case "DataConnection":
					return true;
					//prevent users adding/editing contacts
				case "EditContacts":
					return true;
			}
			// Any other key, including null, counts as unlocked.
			return false;
		}
        
        public bool CallAnswered(int CallID)
        {
            return true;
        }

        public bool CallDisconnected(int CallID)
        {
            return true;
        }

        public bool OutgoingCall(int CallID)
        {
            return true;
        }
    }
}
