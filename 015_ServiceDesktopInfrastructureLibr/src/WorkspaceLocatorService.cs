/*
 * Finds the workspace that shows a given smart part by searching the work item's workspaces, then
 * each ancestor's in turn, up to the root.
 */
using System;
using System.Collections.Generic;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.CompositeUI;
using ServiceDesktop.Infrastructure.Interface.Services;

namespace ServiceDesktop.Infrastructure.Library.Services
{
	public class WorkspaceLocatorService : IWorkspaceLocatorService
	{
    public IWorkspace FindContainingWorkspace( WorkItem workItem, object smartPart )
    {
      while ( workItem != null )
      {
        foreach ( KeyValuePair<string, IWorkspace> pair in workItem.Workspaces )
        {
          if ( pair.Value.SmartParts.Contains( smartPart ) )
            return pair.Value;
        }
        workItem = workItem.Parent;
      }

      // Null when no workspace along the parent chain holds the smart part, or when workItem is
      // null.
      return null;
    }
	}
}
