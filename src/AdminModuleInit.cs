/*
 * Loads the admin module: after the base load it adds a new AdminWorkItem as a child of the
 * injected parent work item and runs it.
 */
using System;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.ObjectBuilder;
using Qualerex.MassScheduling.Services.Interface;

namespace Qualerex.MassScheduling.Admin
{
	public class AdminModuleInit :  ModuleInit 
	{
	
		[Dependency]
		public WorkItem ParentWorkItem { get; set; }

		public  override void Load()
		{
            if (AdminWorkItem.Logger.IsDebugEnabled)
				AdminWorkItem.Logger.Debug(String.Format("AdminModuleInit_Load"));


			base.Load();

			AdminWorkItem aWorkItem ;
            // ParentWorkItem is filled by dependency injection and must be set before Load runs,
            // since it receives the new work item.
            aWorkItem = ParentWorkItem.WorkItems.AddNew(typeof(AdminWorkItem)) as AdminWorkItem;
			aWorkItem.Run();
		}
	}
}
