/*
 * Fixed sample content for the TV tab's data model. It builds four program rows, selects the first
 * row, adds three breadcrumbs and a constant capture model. The two-column view always reports on.
 */
namespace CytaRo
{
    using TormeraComponents;
    using jData;
    using jData.broadcast;
    using jData.broadcast.tv;
    using System;
    using System.Collections.Generic;
    using TVPrograms;

    public class TabTVDesignData : TVProgramsDataModel
    {
        public override bool IsTwoColumnsViewOn
        {
            get
            {

                // The getter always returns true and the setter ignores its value, so the view
                // stays in two columns.
                return true;
            }
            set
            {
                
            }
        }

        ////////////////////////////////////////////////////////////

        public TabTVDesignData()
        {
            // i runs from 1 to 4, giving four rows. i % 2 gives the favourite values 1, 0, 1, 0,
            // and i % 2 > 0 gives true, false, true, false.
            for (int i = 1; i < 5; i++)
            {
                ProgramListItem programitem = new ProgramListItem();
                programitem.isFavorite = i % 2;
                programitem.program = new Program();
                programitem.program.programName = "Tagesschau";
                programitem.program.channelName = "ard";
                // A new Random is made for each row, giving an episode count from 0 to 9999.
                programitem.program.episodeCount = new Random().Next(10000);
                ProgramEpisode episode = new ProgramEpisode();
                episode.episodeName = "tagesschau, 12:00 Uhr";
                episode.displayDate = "Fr 16.08.2013 12:00";
                programitem.latestEpisode = episode;
                // Each row reuses the list item's own program and latest episode.
                CurrentListData.Add(new TVProgramItem(programitem, programitem.program, programitem.latestEpisode, i % 2 > 0, null, null));
            }
            // Indexing at 0 is valid because the loop above always adds four rows.
            SelectedTVItem = CurrentListData[0];

            Breadcrumbs = new List<BreadcrumbItem>();
            for (int i = 1; i <= 3; i++)
            {
                // Gives the labels "breadcrumb 1" to "breadcrumb 3".
                Label item = new Label { text = "breadcrumb " + i };
                Breadcrumbs.Add(new BreadcrumbItem(item, null));
            }
            // Only the first breadcrumb has its arrow turned off.
            Breadcrumbs[0].ShowArrowAfterBreadcrumb = false;

            VideoCaptureDataModel = new CaptureVideoDataModelDesignData4TVTab();
        }

        ////////////////////////////////////////////////////////////

        public CaptureVideoDataModelDesignData4TVTab VideoCaptureDataModel { get; private set; }
    }
}
