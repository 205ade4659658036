/*
 * Runs the agent as a Windows service. Main passes a ProviderInterface to the service control
 * manager, and the installer class registers that service to start automatically under the
 * LocalSystem account when an installation tool runs it.
 */
namespace PelteMex.Agent
{
	using System;
	using System.ComponentModel;
	using System.Web;
	using System.Configuration.Install;
	using System.ServiceProcess;
	using System.ServiceModel;
	using PelteMex.Agent.Provider;

	static class Program
	{
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		static void Main()
		{
			// ServiceBase.Run does not return until the service has stopped.
			ServiceBase.Run( new ServiceBase[] { new ProviderInterface() } );
		}
	}

	/// <summary>
	/// RunInstaller(true) lets installation tools such as InstallUtil find and run this installer.
	/// </summary>
	[RunInstaller( true )]
	public class AgentInstallation : Installer
	{
		IContainer components = null;

		protected override void Dispose(Boolean disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}


		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		public AgentInstallation()
		{
			_serviceInstaller = new ServiceInstaller();
			_serviceInstaller.StartType = ServiceStartMode.Automatic;
			_serviceInstaller.ServiceName = "PelteMex TFS Management Agent";
			_serviceInstaller.DisplayName = "PelteMex TFS Management Agent";
			_serviceInstaller.Description = "Provides remote functions.";
			Installers.Add( _serviceInstaller );

			// The process installer sets the account for every service in this executable.
			_processInstaller = new ServiceProcessInstaller();
			_processInstaller.Account = ServiceAccount.LocalSystem;
			Installers.Add( _processInstaller );
		}
		ServiceInstaller _serviceInstaller;
		ServiceProcessInstaller _processInstaller;
	}
}
