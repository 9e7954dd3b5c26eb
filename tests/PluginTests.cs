/*
 * Tests drive the plugin through its interface, checking what each entry point returns, what it
 * writes to its ref string, and how many message boxes it opens.
 */
using System;
using System.Windows.Forms;
using ITapiRexNotificationPlugin;
using Xunit;

public class PluginTests
{
	private Plugin plugin=new TapiRexDotNetSample.Plugin();

	// Answers each message box that action opens with OK, by closing open forms on a timer, and counts them.
	static int Boxes(Action action)
	{
		int closed=0;
		Timer timer=new Timer();
		timer.Interval=100;
		// Ticks run on this thread only while a message loop pumps, such as a message box's modal
		// loop, so the box that blocks action can still be closed.
		timer.Tick+=delegate
		{
			if(Application.OpenForms.Count>0)
			{
				Application.OpenForms[0].Close();
				closed++;
			}
		};
		timer.Start();
		try
		{
			action();
		}
		finally
		{
			timer.Stop();
		}
		return closed;
	}

	[Theory]
	[InlineData("Open X","",1)]
	[InlineData("Stop Y","Stop Y",1)]
	[InlineData("Call Z","Call Z",0)]
	public void ActionLinkCallback(string sAction,string sExpected,int boxes)
	{
		// So "Open X" must open one box and clear sAction, while "Call Z" opens none and keeps its
		// text.
		Assert.Equal(boxes,Boxes(delegate{plugin.ActionLinkCallback(ref sAction);}));
		Assert.Equal(sExpected,sAction);
	}

	[Fact]
	public void FunctionLocks()
	{
		Assert.True(plugin.get_IsFunctionLocked("DataConnection"));
		Assert.True(plugin.get_IsFunctionLocked("EditContacts"));
		Assert.False(plugin.get_IsFunctionLocked("Contacts"));
	}

	[Fact]
	public void ShowAbout()
	{
		Assert.Equal(1,Boxes(plugin.ShowAbout));
	}

	[Fact]
	public void IncomingCall()
	{
		MainForm form=new MainForm();
		form.Calls[7]=new PhoneCall();
		object frmParent=form;
		// Init must receive the form that holds call 7 before IncomingCall asks for that call.
		plugin.Init(ref frmParent);
		string sActionLinks="";
		bool answered=false;
		Assert.Equal(1,Boxes(delegate{answered=plugin.IncomingCall(7,ref sActionLinks);}));
		Assert.True(answered);
		Assert.Equal("Open X|Stop Y",sActionLinks);
	}
}
