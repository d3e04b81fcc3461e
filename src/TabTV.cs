/*
 * Hosts the TV streaming tab. The constructor builds only the normal view, leaves the simple view
 * null, and registers a reconnect action that sends that view home. Business logic and the capture
 * data model are passed through to the view, and the capture model also goes to the shared player
 * instance, so both use the same capture source.
 */
using TormeraComponents;
using SolneTor;
using Capture;
using ManagedInterfaces;
using BelsaTra.BaseServices;
using BelsaTra.BaseServices.DebugUtils;
using BelsaTra.RSControls;
using System.Windows;
using TVPrograms;

namespace CytaRo
{
	/// <summary>
	/// TV Streaming tab implementation
	/// </summary>
	internal class TabTV : WpfTormeraTab<TabTVNormalView, FrameworkElement>
	{
        public TabTV(TormeraTabInitializationData initData)
        {
            using (new ScopedTraceNET("TabTV"))
            {
                this.simpleView = null;
                this.normalView = new TabTVNormalView();
                
                this.InitCommonViewsSettings(initData, true, actionAfterReconnected);
            }
        }

        private void actionAfterReconnected()
        {
            normalView.navigateHome();
        }

        public void setBusinessLogic(TVProgramsBusinessLogic businessLogic)
        {
            normalView.setBusinessLogic(businessLogic);
        }
        
        public void setCaptureVideoInterface(ICaptureVideoDataModel dm)
        {
            normalView.setCaptureVideoDataModel(dm);
            TVProgramsPlayer.Instance.setCaptureVideoDataModel(dm);
        }

        public override void navigateToItemInTabView(object item, TormeraTabViews tabView)
        {
            // The tab view argument is ignored, and the item always goes to the normal view, the
            // only view this tab creates.
            normalView.navigateToItemOnTabActivation(item);
        }
	}
}
