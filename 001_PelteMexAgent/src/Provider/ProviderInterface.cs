namespace PelteMex.Agent.Provider
{
	using System;
	using System.ServiceModel;
	using System.ServiceProcess;
	using PelteMex.TFS.Management;

	/// <summary>
	/// The agent's Windows service: hosts ServiceProvider as the IServiceProvider contract over
	/// WCF, with the endpoint and binding read from PelteMex.Agent.exe.config.
	/// </summary>
	public class ProviderInterface : ServiceBase
	{
		ServiceHost _host;

		public ProviderInterface()
		{
			ServiceName = "PelteMex TFS Management Agent";
			CanStop = true;
		}

		protected override void OnStart(string[] args)
		{
			_host = new ServiceHost( typeof( ServiceProvider ) );
			_host.Open();
		}

		protected override void OnStop()
		{
			if(_host != null)
			{
				_host.Close();
				_host = null;
			}
		}
	}
}
