/*
 * A WPF canvas acts as the viewport for a music-universe data model. It turns mouse drags, double
 * clicks and touch gestures into pan and zoom requests on the model. The model calls back through
 * ViewChanged, FilterChanged and ViewLoaded, and the canvas then matches its children to what the
 * model says should be visible. Each redraw compares the artist, track, station and genre items
 * now shown against the model's display lists. It creates controls for new items that are not
 * smallest, routes smallest items into the model's SmallItems collection, and then assigns
 * z-order. SetDataModel has to run before any input or redraw, because most members use the model
 * without a null check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TormeraComponents;
using BelsaTra.Utils;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows;
using System.Windows.Shapes;
using System.Windows.Media;
using RSControls;

namespace CytaRo.MusicUniverse
{    
    public class MusicUniverseCanvas : Canvas, IMusicUniverseViewPort
    {       
        /// <summary>
        /// Last pointer position of a left-button drag, in canvas coordinates, or null when no drag
        /// is active. It moves forward to the current point after each applied pan, so each offset
        /// is measured from the last move and not from the first press.
        /// </summary>
        Point? dragStartPoint = null;
        MusicUniverseDataModel musicUniverseDataModel = null;

        /// <summary>
        /// Item under the pointer, set on every mouse move; GetPointToZoomIsMouseIsOverItem reads
        /// it to pick a zoom anchor.
        /// </summary>
        MusicUniverseItem mouseOverItem = null;

        Rectangle viewPortVisibleRectangle = new Rectangle();

        /// <summary>
        /// Items that are currently drawn, either as controls or as entries in SmallItems.
        /// DrawItems leaves this list sorted by ascending Importance, and UpdateDataItemsPosition
        /// relies on that order to put more important items above less important ones.
        /// </summary>
        List<MusicUniverseBaseItem> _visibleArtistList = new List<MusicUniverseBaseItem>();
        /// <summary>
        /// Genre items currently on the canvas; DrawGenreItems compares it with the model's genre
        /// list.
        /// </summary>
        List<MusicUniverseGenreItemData> _visibleGenresList = new List<MusicUniverseGenreItemData>();

        Line _line1 = null;
        Line _line2 = null;

        /// <summary>
        /// One command menu is shared by every artist control that DrawItems creates.
        /// </summary>
        CommandMenuMusicArtists commandMenu = new CommandMenuMusicArtists() { IsTouchButtonVisible = false };

       
        #region DrawViewport

        /// <summary>
        /// Draws two red diagonals from corner to corner of the model's visible area, forming an X.
        /// The lines are created once and reused. Each is removed before it is added again because
        /// a UIElement can have only one parent, and adding it a second time would throw.
        /// </summary>
        void DrawHelperLines()
        {
            if (_line1 == null)
            {
                _line1 = new Line();
                _line1.Stroke = System.Windows.Media.Brushes.Red;
            }
            if (_line2 == null)
            {
                _line2 = new Line();
                _line2.Stroke = System.Windows.Media.Brushes.Red;
            }

            Children.Remove(_line1);
            Children.Remove(_line2);

            _line1.X1 = 0;
            _line1.Y1 = 0;
            _line1.X2 = musicUniverseDataModel.VisibleWidth;
            _line1.Y2 = musicUniverseDataModel.VisibleHeight;

            _line2.X1 = musicUniverseDataModel.VisibleWidth;
            _line2.Y1 = 0;
            _line2.X2 = 0;
            _line2.Y2 = musicUniverseDataModel.VisibleHeight;

            Children.Add(_line1);
            Children.Add(_line2);
        }       

       #endregion

        #region IMusicUniverseViewPort

        public void SetMouseOverItem(MusicUniverseItem i)
        {
            mouseOverItem = i;
        }

        /// <summary>
        /// Registers this canvas as the model's viewport so the model can call ViewChanged and the
        /// other callbacks. It also stores the callbacks that SelectItem and
        /// PlayFirstSongOfSelectedArtist fire.
        /// </summary>
        public void SetDataModel(MusicUniverseDataModel dm, Action<string> onItemSelectedCallback, Action<bool> onPlaySelectedItemCallback)
        {
            musicUniverseDataModel = dm;
            musicUniverseDataModel.SetViewport(this);

            onItemSelected = onItemSelectedCallback;
            onPlaySelectedItem = onPlaySelectedItemCallback;
            
            viewPortVisibleRectangle.Stroke = new SolidColorBrush(Colors.Red);
        }

        /// <summary>
        /// The item is always selected in the model when one is set. The onItemSelected callback,
        /// which receives the item's Text, fires only for artist data when asked; tracks and
        /// stations are selected silently.
        /// </summary>
        public void SelectItem(MusicUniverseItem itm, bool callOnItemSelectedCallback)
        {
            if (musicUniverseDataModel != null)
            {
                musicUniverseDataModel.SelectItem(itm.DataModel);
            }
            if (callOnItemSelectedCallback && itm.DataModel is MusicUniverseArtistItemData)
            {
                if (onItemSelected != null)
                {
                    onItemSelected(itm.DataModel.Text);
                }
            }
        }

        /// <summary>
        /// MusicUniverseItem passes false on a single press or touch and true on an artist
        /// double-click. Nothing happens while no callback is set.
        /// </summary>
        public void PlayFirstSongOfSelectedArtist(bool isNeedToBePlayed)
        {
            if (onPlaySelectedItem != null)
            {
                onPlaySelectedItem(isNeedToBePlayed);
            }
        }

        public bool fixSelectedArtistToCenter = false;
        /// <summary>
        /// Set by SetDataModel; null means selections are not reported.
        /// </summary>
        public Action<string> onItemSelected = null;
        public Action<bool> onPlaySelectedItem = null;

        /// <summary>
        /// Ends a drag by releasing mouse capture. The cursor is reset only when it is not the wait
        /// cursor, so a busy indicator is not replaced. dragStartPoint is cleared later, in
        /// OnMouseMove, once the button is seen as released.
        /// </summary>
        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            Mouse.Capture(null);
            if (this.Cursor != Cursors.Wait)
                CursorUtils.ChangeCursor(this, RSCursors.Default);
        }

        /// <summary>
        /// A double click on the empty background (the source is the canvas itself, not an item)
        /// zooms in by one step around the clicked point. Any other press on the background or on
        /// an item starts a drag, and the mouse capture keeps move events arriving even when the
        /// pointer leaves the canvas.
        /// </summary>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);

            if (e.ClickCount > 1 && e.Source == this)
            {
                Point p = Mouse.GetPosition(this);
                // Example: Zoom 2 with ZoomFactor 1.5 gives a new zoom of 3.
                double newZoom = musicUniverseDataModel.Zoom * musicUniverseDataModel.ZoomFactor;

                ZoomTo(newZoom, p);
                e.Handled = true;
            }
            else if (e.Source == this || e.Source is MusicUniverseItem)
            {
                Mouse.Capture(this);
                dragStartPoint = e.GetPosition(this);               
                e.Handled = true;
            }
        }

        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            base.OnMouseDown(e);            
        }

        /// <summary>
        /// Tracks the hovered item and pans during a drag. The offset is start minus current, so
        /// moving the pointer 10 pixels to the right gives X = -10. GetValidMouseOffset then sets
        /// to zero any axis in which the content cannot move further.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            SetMouseOverItem(e.Source as MusicUniverseItem);

            // With the button up, any pending drag is dropped, so a later move without a press
            // does not pan.
            if (e.LeftButton != MouseButtonState.Pressed) //released without moving
            {
                dragStartPoint = null;
            }

            if (dragStartPoint.HasValue)
            {
                Point cur = e.GetPosition(this);

                Point mouseOffset = this.GetValidMouseOffset(new Point(dragStartPoint.Value.X - cur.X, dragStartPoint.Value.Y - cur.Y));
                //prevent small fluctuations, dont move viewport if offset very small
                if (IsOffsetEnoughToMove(mouseOffset))
                {
                    Move(mouseOffset);
                    // The start point moves only after a pan is applied. Moves below the threshold
                    // therefore add up until they are large enough.
                    dragStartPoint = cur;
                }
            }

            e.Handled = true;
        }

        /// <summary>
        /// With two or more touch points, a pinch zooms by exactly one ZoomFactor step per delta
        /// event, whatever its size. It zooms in when both scale components exceed 1 and out when
        /// both are below 1; mixed scales do nothing. Math.Pow(f, 1) is f and Math.Pow(f, -1) is
        /// 1/f. With one touch point the negated translation is used as the pan offset, the same
        /// sign convention as the mouse drag.
        /// </summary>
        protected override void OnManipulationDelta(ManipulationDeltaEventArgs e)
        {
            base.OnManipulationDelta(e);

            if (e.Manipulators.ToList().Count > 1)
            {
                // The manipulation origin is relative to the manipulation container, so it is
                // translated into this canvas's coordinates before it is used as the zoom point.
                Point point = (e.ManipulationContainer as FrameworkElement).TranslatePoint(e.ManipulationOrigin, this);
                Vector scale = e.DeltaManipulation.Scale;

                if (scale.X > 1 && scale.Y > 1)
                {
                    Zoom(Math.Pow(musicUniverseDataModel.ZoomFactor, 1), point);
                }
                if (scale.X < 1 && scale.Y < 1)
                {
                    Zoom(Math.Pow(musicUniverseDataModel.ZoomFactor, -1), point);
                }
            }

            if (e.Manipulators.ToList().Count == 1)
            {
                Vector translation = e.DeltaManipulation.Translation;
                Move(new Point(-translation.X, -translation.Y));
            }
        }


        /// <summary>
        /// Walks the visible list in ascending Importance and gives items that are not smallest the
        /// z-indexes 1, 2, 3 and so on, so more important items draw on top. Smallest items keep
        /// their ZIndex but are resized to the model's minimum point size. Every item then
        /// recomputes its canvas size and position. Example: non-smallest items A, B and C get 1, 2
        /// and 3, and a searched item then gets 4.
        /// </summary>
        private void UpdateDataItemsPosition()
        {
            int i = 1;
            double minimumXValueForSmallestArtistPoints = 0;
            double minimumYValueForSmallestArtistPoints = 0;

            // The minimum size for smallest points is fetched once per pass and applied to each
            // smallest item.
            musicUniverseDataModel.getSizeForSmallestArtistPoints(out minimumXValueForSmallestArtistPoints, out minimumYValueForSmallestArtistPoints);

            foreach (MusicUniverseBaseItem itmData in _visibleArtistList)
            {
                if (itmData == null)
                    continue;

                if (itmData.ItemSize == MusicUniverseItemSize.Smallest)
                {
                    //not important to change z index for that, they are small
                    itmData.CalcSize(minimumXValueForSmallestArtistPoints, minimumYValueForSmallestArtistPoints);
                }
                else
                {
                    itmData.ZIndex = i++;
                }
                // Smallest items normally have no control here, because DrawItems removes it, so
                // the z-index is set only when a control exists.
                if (itmData.VisualElement != null)
                    Panel.SetZIndex(itmData.VisualElement, itmData.ZIndex);
                itmData.UpdateCanvasSizeAndPosition();
            }

            //put searched item at last zindex to be visible
            if (musicUniverseDataModel.SearchDataModel.SearchedItem != null && musicUniverseDataModel.SearchDataModel.SearchedItem.VisualElement != null)
            {
                // The searched item gets the next index after all the others so it is drawn above
                // them.
                musicUniverseDataModel.SearchDataModel.SearchedItem.ZIndex = i++;
                Panel.SetZIndex(musicUniverseDataModel.SearchDataModel.SearchedItem.VisualElement, musicUniverseDataModel.SearchDataModel.SearchedItem.ZIndex);
            }
        }

        /// <summary>
        /// Compares the shown genres with the model's list using Except, which uses default
        /// equality and drops duplicates. A removed genre loses both its area control and its
        /// label, and the references are set to null so a fresh pair is built if it comes back. A
        /// new genre gets an area control at z-index 0 and a label; Level0 labels go to
        /// Int32.MaxValue so top-level names stay readable over everything else.
        /// </summary>
        public void DrawGenreItems()
        {
            List<MusicUniverseGenreItemData> toDisplay = musicUniverseDataModel.GetGenreItemsToDisplay();

            // Remove all elements of _visibleGenresList that are not in toDisplay list
            List<MusicUniverseGenreItemData> itemsToRemove = _visibleGenresList.Except(toDisplay).ToList();
            // Add all elements to _visibleGenresList that are in toDisplay list but not in _visibleGenresList
            List<MusicUniverseGenreItemData> itemsToAdd = toDisplay.Except(_visibleGenresList).ToList();

            foreach (var itemToRemove in itemsToRemove)
            {
                if (itemToRemove.VisualElement != null)
                    this.Children.Remove(itemToRemove.VisualElement);
                if (itemToRemove.VisualElementForGenreName != null)
                    this.Children.Remove(itemToRemove.VisualElementForGenreName);
                _visibleGenresList.Remove(itemToRemove);
                itemToRemove.VisualElement = null;
                itemToRemove.VisualElementForGenreName = null;
            }
            
            foreach (var itemToAdd in itemsToAdd)
            {
                if (itemToAdd.VisualElement == null)
                {
                    MusicUniverse_Genre genreVisualization = new MusicUniverse_Genre(itemToAdd);
                    Panel.SetZIndex(genreVisualization, 0);
                    
                    itemToAdd.VisualElement = genreVisualization;

                    MusicUniverse_GenreLabel genreNameVisualization = new MusicUniverse_GenreLabel(itemToAdd);
                    if (itemToAdd.GenreLevel == MusicUniverseGenreItemData.GenreLevelEnum.Level0)
                        Panel.SetZIndex(genreNameVisualization, Int32.MaxValue);
                    else
                        Panel.SetZIndex(genreNameVisualization, 0);


                    itemToAdd.VisualElementForGenreName = genreNameVisualization;
                }
                Children.Add(itemToAdd.VisualElement);
                Children.Add(itemToAdd.VisualElementForGenreName);
                _visibleGenresList.Add(itemToAdd);
            }
        }

        public void DeselectAll()
        {           
            this.musicUniverseDataModel.DeselectAll();
        }

        /// <summary>
        /// Matches the drawn artist, track and station items to the model's display list. Besides
        /// the plain set difference, a second pass finds items present in both lists whose form
        /// must change. An item that is not smallest but has no control needs one, and a smallest
        /// item that still has a control must lose it. Such items are scheduled both for removal
        /// and for adding back, so they are rebuilt in their new form. The list is finally sorted
        /// by Importance for UpdateDataItemsPosition.
        /// </summary>
        private void DrawItems()
        {
            List<MusicUniverseBaseItem> toDisplay = musicUniverseDataModel.GetItemsToDisplay();

            HighPerfCounterNET counter = new HighPerfCounterNET("DrawItems");

            counter.Start();
            // Remove all elements of _visibleArtistList that are not in toDisplay list
            List<MusicUniverseBaseItem> itemsToRemove = _visibleArtistList.Except(toDisplay).ToList();
            // Add all elements to _visibleArtistList that are in toDisplay list but not in _visibleArtistList
            List<MusicUniverseBaseItem> itemsToAdd = toDisplay.Except(_visibleArtistList).ToList();

            foreach (var itemToAdd in toDisplay)
            {
                // Example: an artist shown as a small point (no control) that grows past smallest
                // size is torn down and re-added as a full control.
                if ((itemToAdd.ItemSize != MusicUniverseItemSize.Smallest && itemToAdd.VisualElement == null) || (itemToAdd.ItemSize == MusicUniverseItemSize.Smallest && itemToAdd.VisualElement!=null))
                {
                    if (!itemsToAdd.Contains(itemToAdd))
                        itemsToAdd.Add(itemToAdd);
                    itemsToRemove.Add(itemToAdd);                    
                }
            }

            foreach (var itemToRemove in itemsToRemove)
            {
                // An item without a control is a smallest point, so it is taken out of the model's
                // SmallItems instead of out of Children.
                if (itemToRemove.VisualElement != null)
                    this.Children.Remove(itemToRemove.VisualElement);
                else
                    musicUniverseDataModel.SmallItems.Remove(itemToRemove);
                _visibleArtistList.Remove(itemToRemove);
                // Setting the control to null forces a fresh control when the item is added back.
                itemToRemove.VisualElement = null;
            }

            double minimumXValueForSmallestArtistPoints = 0;
            double minimumYValueForSmallestArtistPoints = 0;

            musicUniverseDataModel.getSizeForSmallestArtistPoints(out minimumXValueForSmallestArtistPoints, out minimumYValueForSmallestArtistPoints);

            foreach (var itemToAdd in itemsToAdd)
            {
                if (itemToAdd.ItemSize == MusicUniverseItemSize.Smallest)
                {
                    // Smallest items get no control of their own; CreateSmallest prepares them at
                    // the model's minimum size and they are kept in SmallItems.
                    itemToAdd.CreateSmallest(minimumXValueForSmallestArtistPoints, minimumYValueForSmallestArtistPoints);

                    musicUniverseDataModel.SmallItems.Add(itemToAdd);
                }
                else
                {
                    if (itemToAdd.VisualElement == null)
                    {
                        // Tracks get a track control, artists get an artist control sharing
                        // commandMenu, and stations get a station control. Any other data type is
                        // left without a control.
                        if (itemToAdd is MusicUniverseArtistItemData || itemToAdd is MusicUniverseTrackItemData)
                        {
                            if ((itemToAdd is MusicUniverseTrackItemData))
                            {
                                itemToAdd.VisualElement = new MusicUniverse_Track(itemToAdd as MusicUniverseTrackItemData);
                            }
                            else
                                itemToAdd.VisualElement = new MusicUniverse_Artist(itemToAdd as MusicUniverseArtistItemData, commandMenu);
                        }
                        else if (itemToAdd is MusicUniverseRadioStationItemData)
                        {
                            itemToAdd.VisualElement = new MusicUniverse_RadioStation(itemToAdd as MusicUniverseRadioStationItemData);
                        }
                    }
                    // The Contains check stops a control that is already on the canvas from being
                    // added a second time, which would throw.
                    if (!this.Children.Contains(itemToAdd.VisualElement))
                        this.Children.Add(itemToAdd.VisualElement);
                }
                _visibleArtistList.Add(itemToAdd);
            }

            // Ascending Importance order, which UpdateDataItemsPosition turns into z-order.
            _visibleArtistList.Sort((a, b) => { if (a.Importance < b.Importance) return -1; else return 1; });
            counter.Stop();
            musicUniverseDataModel.DebugDataModel.UpdateLog(String.Format("Draw items took {0} ms", counter.TotalMillis()));
        }


        #endregion

        #region IMusicUniverseNavigatoionArea

        /// <summary>
        /// Zoom to a specific zoomfactor, centering the point passed in zoomPoint.
        /// The rendering will be zoomed in such a way that the zoomPoint will be centered to the current screen after the zoom.
        /// </summary>
        /// <param name="newZoom">New zoom factor to be set.</param>
        /// <param name="zoomPoint">Point to be centered of the render view after the zoom is completed.</param>
        public void ZoomTo(double newZoom, Point zoomPoint)
        {
            // ZoomPoint is assigned before Zoom so the anchor is already in place when the zoom
            // value changes.
            musicUniverseDataModel.ZoomPoint = zoomPoint;
            musicUniverseDataModel.Zoom = newZoom;
        }



        /// <summary>
        /// Zoom to a specific zoomfactor, centering the point passed in zoomPoint.
        /// The rendering will be zoomed in such a way that the zoomPoint will be centered to the current screen after the zoom.
        /// </summary>
        /// <param name="zoomFactor">How much to zoom</param>
        /// <param name="zoomPoint">Point to be centered of the render view after the zoom is completed.</param>
        public void Zoom(double zoomFactor, Point zoomPoint)
        {
            // The factor multiplies the current zoom: zoom 2 with factor 0.5 gives 1.
            ZoomTo(musicUniverseDataModel.Zoom * zoomFactor, zoomPoint);
        }



        /// <summary>
        /// Sets a specific new topleft position of the viewport.
        /// </summary>
        /// <param name="offset">New x/y pos.</param>
        public void Move(Point offset)
        {
            musicUniverseDataModel.Move(offset);            
        }

        #endregion        

        #region IMouseviewPort
        enum Directions
        {
            Left, Up, Right, Down            
        }
       
        /// <summary>
        /// A pan direction is allowed when the model's ViewportRectangle reaches past that edge of
        /// the canvas. A left edge below 0 allows Right, a top below 0 allows Down, a right edge
        /// past ActualWidth allows Left, and a bottom past ActualHeight allows Up. Example: on an
        /// 800-wide canvas, a rectangle from -50 to 900 allows both Right and Left. Content that
        /// fits returns an empty list.
        /// </summary>
        List<Directions> GetAllowedDirections()
        {            
            Rect rc = musicUniverseDataModel.ViewportRectangle;
            double viewPortWidth = this.ActualWidth;
            double viewPortHeight = this.ActualHeight;
            List<Directions> l = new List<Directions>();
            if (rc.Left < 0)
            {
                l.Add(Directions.Right);
            }
            if (rc.Top < 0) 
            {
                l.Add(Directions.Down);
            }
            if (viewPortWidth - rc.Right < 0)
            {
                l.Add(Directions.Left);                
            }
            if (viewPortHeight - rc.Bottom < 0)
            {
                l.Add(Directions.Up);
            }
            return l;
        }

        


        /// <summary>
        /// Each axis of the offset is kept only when its sign matches an allowed direction:
        /// negative X needs Right, positive X needs Left, negative Y needs Down, positive Y needs
        /// Up. Otherwise that axis becomes 0. Example: (-20, 5) with only Right allowed returns
        /// (-20, 0).
        /// </summary>
        Point GetValidMouseOffset(Point originalOffset)
        {
            List<Directions> dir = GetAllowedDirections();

            List<Directions> l = new List<Directions>();
            Point ptn;
            ptn = new Point();
            if (((originalOffset.X < 0) && dir.Contains(Directions.Right)) || ((originalOffset.X > 0) && dir.Contains(Directions.Left)))
                ptn.X = originalOffset.X;

            if (((originalOffset.Y < 0) && dir.Contains(Directions.Down)) || ((originalOffset.Y > 0) && dir.Contains(Directions.Up)))
                ptn.Y = originalOffset.Y;

            return ptn;
        }

        #endregion
        
        /// <summary>
        /// Returns the hovered item's origin as the zoom anchor, but only when that item is not
        /// marked to move on zoom; otherwise it returns null.
        /// </summary>
        public Point? GetPointToZoomIsMouseIsOverItem()
        {
            Point? p = null;

            //attention dont move items who are overlayed by the mouse if they are currently input for zoom input

            if (mouseOverItem != null && !mouseOverItem.MoveItemIfMouseOverAndZoom)
            {                
                p = mouseOverItem.DataModel.GetOrigin();
            }
            
            return p;
        }

        /// <summary>
        /// The threshold is strict: (3, 3) does not move, while (4, 0) or (0, -4) does.
        /// </summary>
        public bool IsOffsetEnoughToMove(Point mouseOffset)
        {
            if (Math.Abs(mouseOffset.X) > 3 || Math.Abs(mouseOffset.Y) > 3)
            {
                return true;
            }
            return false;
        }



        #region IMusicUniverseViewPort
        /// <summary>
        /// The size arguments are ignored; the current ActualWidth and ActualHeight go to the
        /// model. Before a model is set this does nothing.
        /// </summary>
        public void CanvasSizeChanged(Size newSize,Size oldSize)
        {
            if (musicUniverseDataModel != null)
            {
                musicUniverseDataModel.ViewportResize(ActualWidth, ActualHeight);
            }
        }

        /// <summary>
        /// Needs SetDataModel to have run first; the model starts from the canvas's current
        /// rendered size.
        /// </summary>
        public void Init()
        {
            Logger.Instance().WriteLog(LogLevels.Level1, "MusicUniverseCanvas Init Start");
            musicUniverseDataModel.Init(ActualWidth, ActualHeight);
            Logger.Instance().WriteLog(LogLevels.Level1, "MusicUniverseCanvas Init End");
        }

        /// <summary>
        /// Centres the view at (0.5, 0.5) with a zoom proportional to the visible height. Example:
        /// VisibleHeight 800 gives zoom 0.8.
        /// </summary>
        public void Reset()
        {            
            if (musicUniverseDataModel != null)
            {
                double newZoom = musicUniverseDataModel.VisibleHeight / 1000.0;
                musicUniverseDataModel.MoveAndZoom(0.5, 0.5, newZoom);
            }            
        }

        /// <summary>
        /// Redraws the items, then refreshes their z-order and positions, then does the same for
        /// genres. ViewChanged runs the same sequence.
        /// </summary>
        public void FilterChanged()
        {
            Logger.Instance().WriteLog(LogLevels.Level1, "MusicUniverseCanvas FilterChanged Start");
            DrawItems();
            UpdateDataItemsPosition();

            DrawGenreItems();
            UpdateGenreItemsPosition();
            Logger.Instance().WriteLog(LogLevels.Level1, "MusicUniverseCanvas FilterChanged End");
        }

        void UpdateGenreItemsPosition()
        {
            musicUniverseDataModel.GenresSectionDataModel.ViewportPositionChanged();
        }

        public void ViewChanged()
        {
            Logger.Instance().WriteLog(LogLevels.Level1, "MusicUniverseCanvas ViewChanged Start");
            DrawItems();
            UpdateDataItemsPosition();

            DrawGenreItems();
            UpdateGenreItemsPosition();
            Logger.Instance().WriteLog(LogLevels.Level1, "MusicUniverseCanvas ViewChanged End");
        }

        /// <summary>
        /// Rebuilds the canvas from nothing. The named overlay controls are looked up first and
        /// added back after Children.Clear. Both visible lists and SmallItems are cleared along
        /// with Children; otherwise the next comparison would treat removed controls as still shown
        /// and never add them again.
        /// </summary>
        public void ViewLoaded()
        {   
            Logger.Instance().WriteLog(LogLevels.Level1, "MusicUniverseCanvas ViewLoaded Start");

            Panel zoomBtnPanel = GUIUtils.FindName<Panel>("zoomBtnPanel", this);
            Panel parentOfDensitySliderAndPositionRect = GUIUtils.FindName<Panel>("parentOfDensitySliderAndPositionRect", this);
            ItemsControl smallItems = GUIUtils.FindName<ItemsControl>("smallItems", this);

            Children.Clear();
            _visibleArtistList.Clear();
            _visibleGenresList.Clear();
            musicUniverseDataModel.SmallItems.Clear();

            if (smallItems != null)
            {
                Children.Add(smallItems);                
            }

            //need to do here not in xaml due to different zoomindex in different views
            if (zoomBtnPanel!=null)
            {
                Children.Add(zoomBtnPanel);
                Panel.SetZIndex(zoomBtnPanel, Int32.MaxValue);                
            }
            if (parentOfDensitySliderAndPositionRect != null)
            {
                Children.Add(parentOfDensitySliderAndPositionRect);
                // One below the zoom panel, so the zoom buttons draw above the slider area.
                Panel.SetZIndex(parentOfDensitySliderAndPositionRect, Int32.MaxValue - 1);                
            }
            
            DrawGenreItems();
            UpdateGenreItemsPosition();

            DrawItems();
            UpdateDataItemsPosition();
            Logger.Instance().WriteLog(LogLevels.Level1, "MusicUniverseCanvas ViewLoaded End");
        }
        



        #endregion




        public MusicUniverseCanvas()
        {


            
        }
    }
}
