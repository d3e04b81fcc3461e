/*
 * Each instance draws one artist on a shared canvas as a rounded image, a name label below it and
 * a line from the canvas center, and forwards clicks, double clicks, right clicks and drags to
 * callbacks on the shared gui data object. setArtist binds a similar artist, resets the image to a
 * placeholder, requests the picture asynchronously and sizes the label; a single shared
 * placeholder artist marks an empty slot, which stays hidden. redrawControls places the elements
 * by angle and distance around the center and sizes the image from its aspect ratio, the zoom and
 * the artist's weight, remembering the coordinates so a late image can be redrawn. Opacity and
 * transform animations move, fade or pulse the elements until resetAnimations clears them.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
// own stuff
using BelsaTra.Utils;
using TormeraComponents.Utils;


namespace NewArtistBrowser
{
  public class ArtistControls
  {
    /// <summary>
    /// Smallest share of full size a similar artist's image shrinks to: the scale is 0.5 + 0.5 ×
    /// NormalizedWeight, so weight 0 gives half size and weight 1 full size.
    /// </summary>
    private const double IMAGE_MIN_MAX_SIZE_RAPORT = 0.5; //the smaller images should be_ at least this_ propotion of the bigger image size

    public const int pinButtonZIndex  = 200;
    const          int mainArtistZIndex  = 100;
    const          int similarArtistsZIndex = 50;
    const          int linesZIndex  = 20;
    const          int mouseOverZIndex = 150;

    /// <summary>
    /// While false, the naming blocks in the constructor and setArtist are skipped; when true,
    /// element names are set once here and extended with the artist's letters and digits on every
    /// new artist.
    /// </summary>
    static private bool ASSIGN_NAMES_TO_CONTROLS = false;
    
    System.Windows.FrameworkElement rootControl = null;                       //root control containing the image
    System.Windows.FrameworkElement imageControl= null;                       //control with an image and zint		
    System.Windows.Controls.Image backgroundImage = null;
    System.Windows.Shapes.Line line = new System.Windows.Shapes.Line();       //the line that starts from the last selected artist and connects to this_ artist
    System.Windows.Controls.Canvas canvas = null;
    System.Windows.Controls.TextBlock  label = new TextBlock();               //the text block with the current artist's name

    /// <summary>
    /// One shared placeholder for empty slots; it is recognised by reference, not content, so
    /// IsEmpty and visibility depend on this exact instance.
    /// </summary>
    static private SimilarArtist dummySimilarArtist = new SimilarArtist (new ArtistData (""), 0);

    /// <summary>
    /// Pixel width divided by pixel height of the last downloaded image; stays 1 (square) until an
    /// image with nonzero size arrives, and drives computeImageWidth and computeImageHeight.
    /// </summary>
    double           originalImageAspectRatio = 1; //used when writing with some gif images (fora  example the one with the 12XX
    Dictionary<string, string> displayNameColorScheme = null;
    string                     colorKey               = null;

    /// <summary>
    /// (-1, -1) means no press is recorded; a left press stores its position and starting a drag
    /// resets it, so one press raises ActionOnDragging at most once.
    /// </summary>
    Point                      dragStartPoint         = new Point (-1, -1);

    SimilarArtist              similarArtistData      = dummySimilarArtist;

    ArtistBrowserGuiData       guiData                = null;


    /// <summary>
    /// Starts true while isUsed starts false, so the first updateVisibilityState, reached from the
    /// constructor through setArtist, always sees a change and hides the new controls until
    /// setIsUsed(true).
    /// </summary>
    bool                       isVisible                    = true;
    bool                       isUsed                       = false;
    bool                       showLine                     = true;
    BitmapImage                bmpImage                     = null;
    bool                       isMainArtist                 = false;
    bool                       isEnhancedLook               = false;

    /// <summary>
    /// Last angle and distance given to the private redrawControls, reused when an image arrives
    /// after positioning.
    /// </summary>
    double                     lastUsedAngle                = 0;
    double                     lastUsedDistance             = 0;

    private ArtistControls()
    {

    }

    /// <summary>
    /// Adds the line, the image Grid and the label to the canvas in that order; the line and label
    /// start fully transparent until bringToFront animates them in.
    /// </summary>
    public ArtistControls (Canvas canvas, Image backgroundImage, ArtistBrowserGuiData guiData, SimilarArtist sad)
    {
      this.canvas = canvas;
      this.backgroundImage = backgroundImage;
      this.guiData = guiData;
      //line
      this.line.SnapsToDevicePixels = true;
      this.line.Opacity = 0;
      canvas.Children.Add (this.line);
      //root control containing the image
      Grid _rootControl = new Grid (); //control with an image and zint		
      Border _imageControl= new Border (); //control with an image and zint		
      this.rootControl  = _rootControl;
      this.imageControl = _imageControl;
      _rootControl.Children.Add (_imageControl);
      // Binding the Border's corner radius and width to its own ActualHeight makes it as wide as
      // it is tall with a corner radius equal to its height, so it draws as a circle.
      Binding roundBinding = new Binding ("ActualHeight") { RelativeSource = new RelativeSource (RelativeSourceMode.Self) }; //rounds the image
      _imageControl.SetBinding (Border.CornerRadiusProperty, roundBinding);
      _imageControl.SetBinding (Border.WidthProperty, roundBinding);

      // The image Grid and the label share the click, drag and right-click handlers, so clicking
      // the name acts like clicking the image; only the Grid reacts to hover.
      _rootControl.MouseLeftButtonUp += this.onMouseLeftButtonUp;
      _rootControl.MouseMove += this.onMouseMove;
      _rootControl.PreviewMouseLeftButtonDown += this.onPreviewMouseLeftButtonDown;
      _rootControl.MouseRightButtonDown += this.onMouseRightButtonDown;
      _rootControl.MouseEnter += imageControl_MouseEnter;
      _rootControl.MouseLeave += imageControl_MouseLeave;
      canvas.Children.Add(_rootControl);
      _rootControl.VerticalAlignment = VerticalAlignment.Center;
      _rootControl.HorizontalAlignment = HorizontalAlignment.Center;
      //label
      label.MouseLeftButtonUp += this.onMouseLeftButtonUp;
      label.MouseRightButtonDown += this.onMouseRightButtonDown;
      label.PreviewMouseLeftButtonDown += this.onPreviewMouseLeftButtonDown;
      label.MouseMove += this.onMouseMove;
      label.Opacity = 0; 
      canvas.Children.Add (this.label);

      //favorite star control over the imageControl
      Grid favStarControlHolder = new Grid();
      // The star overlay is sized to the image's actual size, and its FavUID binding resolves
      // Data.ArtistUID through the SimilarArtist that setArtist sets as the Grid's DataContext.
      favStarControlHolder.SetBinding(Grid.WidthProperty, new Binding("ActualWidth") { Source = imageControl });
      favStarControlHolder.SetBinding(Grid.HeightProperty, new Binding("ActualHeight") { Source = imageControl });
      CytaRo.Favorites.FavStarControl favStarControl = new CytaRo.Favorites.FavStarControl() {PlacementTarget = imageControl };
      favStarControl.SetBinding(CytaRo.Favorites.FavStarControl.FavUIDProperty, new Binding("Data.ArtistUID"));
      favStarControlHolder.Children.Add(favStarControl);
      _rootControl.Children.Add(favStarControlHolder);

      // Skin colors, the unselected style and the resting layer are applied before setArtist so a
      // new item starts in a defined state.
      this.setSkinDependentColors ();
      this.setSelected (false);
      this.updateZIndex (false);

      //must make sure this_ code is entered only once, otherwise the _ atempt ot set multiple _ to the same item will raise an Exception in NameScope
      if (ASSIGN_NAMES_TO_CONTROLS)
      {
        line.Name           = "line";
        _imageControl.Name  = "image";
        label.Name          = "label";
      }

      setArtist (sad);
    }


    public FrameworkElement  ImageControl
    {
      //for pinning items: for popup position
      get { return imageControl; }
    }

    /// <summary>
    /// Hover lifts the image and label above every other artist; otherwise the main artist rests
    /// above similar artists, and lines always stay beneath both.
    /// </summary>
    void updateZIndex  (bool isMouseOver)
    {
      if (isMouseOver) //this_ solves the overloapping problems
      {
        Panel.SetZIndex (this.line,           linesZIndex);
        Panel.SetZIndex (this.rootControl,    mouseOverZIndex);
        Panel.SetZIndex (this.label,          mouseOverZIndex);
      }
      else
      {
        Panel.SetZIndex (this.line,           linesZIndex);
        Panel.SetZIndex (this.rootControl,    isMainArtist ? mainArtistZIndex : similarArtistsZIndex);
        Panel.SetZIndex (this.label,          isMainArtist ? mainArtistZIndex : similarArtistsZIndex);
      }
    }

    public void setDisplayNameColorScheme (Dictionary<string, string> scheme)
    {
      this.displayNameColorScheme = scheme;
    }

    void imageControl_MouseEnter  (object sender, MouseEventArgs e)
    {
      this.updateZIndex (true);
    }

    void imageControl_MouseLeave(object sender, MouseEventArgs e)
    {
      // Drops back to the resting layer only when GUIUtils reports the pointer is really off the
      // element; otherwise the item stays on top.
      if (GUIUtils.IsMouseReallyOver(sender as FrameworkElement) == false)
        this.updateZIndex(false);
    }


    void onMouseLeftButtonUp     (object sender, MouseButtonEventArgs e)
    {
      // For a double click WPF raises the button-up with ClickCount 1 and then 2, so ActionOnClick
      // runs before ActionOnDoubleClick; higher counts do nothing.
      if (e.ClickCount == 1)
      {
        this.guiData.ActionOnClick (this);
      }
      else if (e.ClickCount == 2)
      {
        this.guiData.ActionOnDoubleClick (this);
      }
    }

    void onPreviewMouseLeftButtonDown (object sender, MouseButtonEventArgs e)
    {
      // Position relative to the window root, compared with later mouse positions taken the same
      // way.
      this.dragStartPoint = e.GetPosition (null);
    }

    void onMouseMove (object sender, MouseEventArgs e)
    {
      if (!IsStartDragging (e))  return;

      // Clearing the press point before the callback keeps further mouse moves of the same press
      // from raising another drag.
      dragStartPoint = new Point (-1, -1);
      guiData.ActionOnDragging?.Invoke (this);
    }

    /// <summary>
    /// True only when a press is recorded, the left button is still down and the pointer moved
    /// beyond the system drag threshold on either axis; with a threshold of 4, a move of 5 units
    /// horizontally starts a drag.
    /// </summary>
    bool IsStartDragging (MouseEventArgs e)
    {
      if (dragStartPoint.X > -1 && dragStartPoint.Y > -1)
      {
        Point  mousePos = e.GetPosition (null);
        Vector diff = this.dragStartPoint - mousePos;

        if (e.LeftButton == MouseButtonState.Pressed &&
            (Math.Abs (diff.X) > SystemParameters.MinimumHorizontalDragDistance ||
            Math.Abs (diff.Y) > SystemParameters.MinimumVerticalDragDistance)
           )
        {
          return true;
        }
      }
      return false;
    }

    void onMouseRightButtonDown (object sender, MouseButtonEventArgs e)
    {
      guiData.ActionOnRightClick?.Invoke (this);
    }

    public bool  IsVisible
    {
      get { return this.isVisible; }
    }

    public void setIsUsed (bool value)
    { 
      this.isUsed = value;
      updateVisibilityState();
    }

    void updateVisibilityState ()
    {
      // Visible only when a real artist is bound and the slot is in use.
      bool newIsVisible = (ReferenceEquals(dummySimilarArtist, this.similarArtistData) == false) && this.isUsed;
      if (this.isVisible != newIsVisible)
      {
        this.isVisible = newIsVisible;
        this.rootControl.Visibility   = this.isVisible ? Visibility.Visible : Visibility.Hidden;
        this.label.Visibility         = this.isVisible ? Visibility.Visible : Visibility.Hidden;
        updateLineVisibility();
        updatePinButtonVisibility();
      }
    }

    /// <summary>
    /// Only ever sets the shared pinned-state control to Visible, and only for a visible main
    /// artist.
    /// </summary>
    void updatePinButtonVisibility()
    {
      if (isMainArtist && IsVisible)
      {
        this.guiData.PinnedStateControl.Visibility = Visibility.Visible;
      }
    }

    public void setShowLine(bool value)
    {
      this.showLine = value;
      updateLineVisibility();
    }

    void updateLineVisibility()
    {
      // The main artist sits at the center, where its line would have zero length, so its line
      // stays hidden.
      line.Visibility = this.isVisible && this.showLine && !this.isMainArtist ? Visibility.Visible : Visibility.Hidden;
    }

    /// <summary>
    /// Rounds similarity up to four opacity steps used as the line's full opacity in fades; 0.3
    /// gives 0.5, 0.6 gives 0.75 and anything from 0.75 up gives 1.
    /// </summary>
    double computeLineOpacity ()
    {
      if (this.similarArtistData.NormalizedSimilarity < .25)
        return .25;
      else
        if (this.similarArtistData.NormalizedSimilarity < .5)
        return .5;
      else
        if (this.similarArtistData.NormalizedSimilarity < .75)
        return .75;
      else
        return 1;
    }

    public void setSkinDependentColors()
    {
      if (GUIUtils.ExistsResource("VAB_connectionLineStrokeBrush"))
      {
        // A resource reference, unlike a copied brush, follows later skin changes of that key.
        line.SetResourceReference(Shape.StrokeProperty, "VAB_connectionLineStrokeBrush");
      }
      if (this.colorKey != null)
        applyDisplayNameColorKey();
      else //leave the text as is - colorKaey gets changed sometimes so if we have no colorkey, just leave the old key active
        if (GUIUtils.ExistsResource("ColorTextPrimaryActive"))
        this.label.Foreground = GUIUtils.GetResource("ColorTextPrimaryActive") as Brush;
    }

    public void setDisplayNameColorKey (string key)
    {
      this.colorKey = key;
      applyDisplayNameColorKey();
    }

    /// <summary>
    /// Does nothing when the scheme or key is missing, the key is not in the scheme or the mapped
    /// resource does not exist; the label then keeps its current brush.
    /// </summary>
    public void applyDisplayNameColorKey ()
    {
      if (this.displayNameColorScheme == null || this.colorKey == null)
        return;

      string resKey;
      if (this.displayNameColorScheme.TryGetValue (this.colorKey, out resKey) && GUIUtils.ExistsResource(resKey))
      {
        this.label.Foreground = GUIUtils.GetResource (resKey) as Brush;
      }
    }

    public ArtistData getArtistData()
    {
      return this.similarArtistData.Data;
    }

    public bool isSameArtist (string artistName)
    {
      // Case-insensitive, so "abba" matches "ABBA".
      return String.Compare (this.similarArtistData.Data.ArtistName, artistName, true) == 0;
    }

    public void setArtistDisplayData (string displayName, string displayNameColorKey)
    {
      if (this.label.Text != displayName)
      {
        this.label.Text = displayName;
        // Resetting Width to NaN and measuring with unlimited space yields the text's natural
        // width, which is then fixed so setLabelPosition can center the label by Width before
        // layout has run; this happens only when the text changes.
        this.label.Width = double.NaN;
        this.label.Measure (new Size (Double.PositiveInfinity, Double.PositiveInfinity));
        this.label.Width = this.label.DesiredSize.Width;
      }
      setDisplayNameColorKey(displayNameColorKey);
    }

    public SimilarArtist  Artist
    {
      get { return this.similarArtistData; }
    }

    public bool IsEmpty
    {
      get 
      { 
        return this.similarArtistData == null ||  ReferenceEquals (dummySimilarArtist, this.similarArtistData); 
      }
    }

    public void setArtist (SimilarArtist newSimilarArtist)
    {
      // The DataContext takes the given value even when it is null, while the stored artist falls
      // back to the placeholder.
      rootControl.DataContext = newSimilarArtist;

      if (IsEmpty == false)
      { 
        // The outgoing artist loses its main flag before replacement; the flag is set again below
        // on whatever artist is current, so a repeated call with the same artist ends with the
        // flag unchanged.
        this.similarArtistData.IsMainItem = false;   //there used to be isMainArtist here buth it leaves MainItem set if the main doesn't load up
      }

      if (newSimilarArtist == null)
      {
        this.similarArtistData = dummySimilarArtist;
      }
      else if (this.similarArtistData != newSimilarArtist)
      {
        //clear the image
        Border imageControlAsBorder = this.imageControl as Border;
        if (imageControlAsBorder != null)
        {
          // A new artist starts with the unselected style and the unknown-artist brush until its
          // image arrives, so a selection does not carry over.
          imageControlAsBorder.SetResourceReference (FrameworkElement.StyleProperty, "Style_VAB_ArtistItem");
          imageControlAsBorder.SetResourceReference(Border.BackgroundProperty, "unknownArtistImageBrush");
        }

        this.similarArtistData = newSimilarArtist;
        // The callback can arrive later; it is ignored if this control holds another artist by then.
        SimilarArtist requestedArtist = this.similarArtistData;
        ImageCache.Instance.RequestImage (this.similarArtistData.Data.ImageUriString, (BitmapImage img) => { if (ReferenceEquals (requestedArtist, this.similarArtistData)) onArtistImageDownloaded (img); });
        setArtistDisplayData (newSimilarArtist.Data.DisplayName, newSimilarArtist.Data.DisplayNameColorKey);

        //must make sure this_ code is entered only once, otherwise the _ atempt ot set multiple _ to the same item will raise an Exception in NameScope
        if (ASSIGN_NAMES_TO_CONTROLS)
        {
          // Only letters and digits are kept, so "AC/DC" appends "_ACDC"; names grow with each
          // artist, e.g. "image_ACDC_Abba".
          string name = string.Empty;
          string artistName = this.similarArtistData.Data.ArtistName;
          for (int i = 0; i < artistName.Length; i++)
          {
            char c = artistName[i];
            if (char.IsLetterOrDigit(c))
              name += c.ToString();
          }

          line.Name += "_" + name;
          imageControl.Name += "_" + name;
          label.Name += "_" + name;
        }
      }

      if (IsEmpty == false)
      {
        this.similarArtistData.IsMainItem = this.isMainArtist;
      }

      this.updateVisibilityState();
    }

    void onArtistImageDownloaded (BitmapImage image)
    {
      // The zero-size check keeps the aspect ratio from becoming a division by zero; an invalid
      // image leaves the previous ratio.
      if (image != null && image.PixelHeight > 0 && image.PixelWidth > 0)
      {
        this.originalImageAspectRatio = (double) image.PixelWidth / (double) image.PixelHeight;
      }

      bmpImage = image;
      // A null image keeps the placeholder background, but bmpImage is still cleared, so the
      // enhanced-look background is emptied below.
      if (image != null && this.imageControl is Border)
      {
        (this.imageControl as Border).Background = new ImageBrush(image);
        // Redraws at the remembered coordinates so the size follows the new aspect ratio.
        this.redrawControlsOnLastUsedCoordinates();
      }
      cutImageToCanvasAspectRatio();
    }

    /// <summary>
    /// For the enhanced look, crops the bitmap to the canvas's aspect ratio for the background
    /// image. Bitmap 400×200 on a 300×300 canvas: ratio 2 against 1, toCut = 400 − 200 = 200,
    /// giving corners (100, 0) and (300, 200). Bitmap 200×400 on the same canvas: toCut = 400 − 200
    /// = 200, giving (0, 100) and (200, 300). With equal ratios or without the enhanced look, the
    /// background is left unchanged.
    /// </summary>
    void cutImageToCanvasAspectRatio()
    {
      if (bmpImage == null)
      {
        if (isEnhancedLook)
          this.backgroundImage.Source = null;
        return;
      }

      //cut the image to canvas aspect ratio

      double canvasAspectRatio = canvas.ActualWidth / canvas.ActualHeight;
      double bmpAspectRatio    = bmpImage.Width / bmpImage.Height;
      if (isEnhancedLook && canvasAspectRatio != bmpAspectRatio)
      {
        int x1 = 0, 
            y1 = 0, 
            x2 = (int) bmpImage.Width, 
            y2 = (int) bmpImage.Height;

        if (canvasAspectRatio < bmpAspectRatio)//need to cut the sides
        {
          double toCut = (double)((int)(((double)((int)bmpImage.Width)) - ((double)((int)bmpImage.Height))*canvasAspectRatio));
          x1 += (int)(toCut / 2);
          x2 -= (int)(toCut / 2);
        }
        else //need to cut image top and bottom
        {
          double toCut = (double)((int)(((double)((int)bmpImage.Height)) - ((double)((int)bmpImage.Width))/canvasAspectRatio));
          y1 += (int)(toCut / 2);
          y2 -= (int)(toCut / 2);
        }

        backgroundImage.Source = ImageUtils.GetPartOfImage(bmpImage, x1, y1, x2, y2);
      }
    }

    /// <summary>
    /// Refreshes layering, line and pin visibility right away; position and size follow on the next
    /// redraw.
    /// </summary>
    public void setIsMainArtist(bool value, bool enhancedLook)
    {
      this.isMainArtist = value;
      if (!this.IsEmpty)
        this.similarArtistData.IsMainItem = value;
      isEnhancedLook = enhancedLook;
      updateZIndex(false);
      updateLineVisibility();
      updatePinButtonVisibility();
    }

    public void setSelected(bool selected)
    {
      if (this.imageControl is Border)
      {
        Border b = this.imageControl as Border;
        if (selected)
        {
          b.SetResourceReference (FrameworkElement.StyleProperty, "Style_VAB_ArtistItem_Selected"); 
        }
        else
        {
          b.SetResourceReference (FrameworkElement.StyleProperty, "Style_VAB_ArtistItem"); 
        }
      }
    }

    /// <summary>
    /// Fits the image's longer side to maxImageSize: with size 100, ratio 2 gives 100×50 and ratio
    /// 0.5 gives 50×100. A non-main artist, unless the override is set, is also scaled by the zoom
    /// multiplier and by 0.5 + 0.5 × weight; multiplier 1 and weight 0.4 turn 100 into 70.
    /// </summary>
    double computeImageWidth (bool overrideMainArtistFlag)
    { double initialWidth = this.originalImageAspectRatio > 1 ? this.guiData.maxImageSize : this.guiData.maxImageSize * this.originalImageAspectRatio; 
      return (this.isMainArtist || overrideMainArtistFlag) ? initialWidth : (this.guiData.getImageSizeMultiplier4CurrentZoom () * initialWidth * (IMAGE_MIN_MAX_SIZE_RAPORT + (1 - IMAGE_MIN_MAX_SIZE_RAPORT) * this.similarArtistData.NormalizedWeight)); }
    /// <summary>
    /// Height counterpart of computeImageWidth with the same zoom and weight scaling.
    /// </summary>
    double computeImageHeight(bool overrideMainArtistFlag)
    {
      double initialHeight = this.originalImageAspectRatio > 1 ? this.guiData.maxImageSize / this.originalImageAspectRatio : this.guiData.maxImageSize;
      return (this.isMainArtist || overrideMainArtistFlag) ? initialHeight : (this.guiData.getImageSizeMultiplier4CurrentZoom() * initialHeight * (IMAGE_MIN_MAX_SIZE_RAPORT + (1 - IMAGE_MIN_MAX_SIZE_RAPORT) * this.similarArtistData.NormalizedWeight));
    }

    void redrawControlsOnLastUsedCoordinates ()
    {
      this.redrawControls (this.lastUsedAngle, this.lastUsedDistance);
    }

    /// <summary>
    /// Pushes artists whose similarity differs from the ideal inward or outward: factor = 1 −
    /// (similarity − ideal) / 3. With similarity 0.9, ideal 0.6 and distance 200 the factor is 0.9,
    /// giving 180; similarity 0.3 gives 1.1, i.e. 220.
    /// </summary>
    public void redrawControls (double angle, double distanceFromCenter, double idealSimilarity) //positions the widgetControl somewhere  around the center, based on the angle and the distance to the center
    {
      double similarityDifFromIdeal = this.similarArtistData.NormalizedSimilarity - idealSimilarity;
      double idealSimilarityDistanceFactor = 1-similarityDifFromIdeal/3;
      distanceFromCenter *= idealSimilarityDistanceFactor;

      redrawControls (angle, distanceFromCenter);

    }

    private void redrawControls (double angle, double distanceFromCenter) //positions the artistControls somewhere  around the center, based on the angle and the distance to the center
    {
      // Hidden items keep their previous position and do not update the remembered coordinates.
      if (this.IsVisible == false)
        return;

      if (isEnhancedLook)
        cutImageToCanvasAspectRatio();

      this.lastUsedAngle = angle;
      this.lastUsedDistance = distanceFromCenter;

      // The angle is in radians; on a canvas whose y grows downward, 0 places the artist right of
      // the center and π/2 below it.
      double x = distanceFromCenter * Math.Cos(angle);
      double y = distanceFromCenter * Math.Sin(angle);

      double imageWidth  = computeImageWidth(false);
      double imageHeight = computeImageHeight(false);
      //set the line points
      double controlLeftCoordinate = this.guiData.center.X + x;
      double controlTopCoordinate  = this.guiData.center.Y + y;

      this.line.X1 = this.guiData.center.X;
      this.line.X2 = controlLeftCoordinate;
      this.line.Y1 = this.guiData.center.Y;
      this.line.Y2 = controlTopCoordinate;

      this.line.StrokeThickness = this.guiData.getLineWidth4CurrentZoom(this.similarArtistData.NormalizedSimilarity);

      this.imageControl.Width  = imageWidth;
      this.imageControl.Height = imageHeight;

      // The image is centered on the computed point, and the label hangs centered below the
      // image's bottom edge.
      Canvas.SetLeft (rootControl, controlLeftCoordinate - imageWidth / 2);
      Canvas.SetTop  (rootControl, controlTopCoordinate  - imageHeight / 2);

      setLabelPosition (controlLeftCoordinate, controlTopCoordinate + imageHeight/2);

      if (this.isMainArtist)
      {
        // Places the shared pin control 3 units left of the main image's left edge, its bottom
        // offset derived from the center and half the image height.
        Canvas.SetLeft(this.guiData.PinnedStateControl, this.guiData.center.X -imageWidth/2 - 3);
        Canvas.SetBottom(this.guiData.PinnedStateControl, this.guiData.center.Y - imageHeight / 2 - 3);
      }
    }

    void setLabelPosition(double centerX, double top)
    {
      Canvas.SetLeft(this.label, centerX - this.label.Width / 2);
      Canvas.SetTop(this.label, top);
    }

    /// <summary>
    /// Animates this item from its spot into the center at main-artist size. Only items with weight
    /// below 1 get a scale, applied from the top-left corner by new size over current size; the
    /// translation then moves that corner so the image is centered. The label's middle moves to
    /// center.X and its top to the new image's bottom edge, while the line shrinks toward its start
    /// point at the center.
    /// </summary>
    public void moveArtistControlsToCenter (TimeSpan animationDuration)
    {
      bool  moveToEdges = this.similarArtistData.NormalizedWeight < 1;
      
      double newImageWidth  = computeImageWidth (true);  //even though the image is not main, they need to look like a main one
      double newImageHeight = computeImageHeight (true);
      
      TranslateTransform tt = new TranslateTransform();
      ScaleTransform     st = null;
     
      if (moveToEdges)
      {
        st = new ScaleTransform();
      }

      TransformGroup tg = new TransformGroup();
      if (st != null)
      {
        tg.Children.Add(st);
      }
      tg.Children.Add(tt);

      this.rootControl.RenderTransform = tg;

      if (st != null)
      {
        //the coordinate base must be the top left corner of the control
        st.CenterX = st.CenterY = 0;
        st.BeginAnimation(ScaleTransform.ScaleXProperty, new DoubleAnimation(1, newImageWidth  / this.rootControl.ActualWidth, animationDuration));
        st.BeginAnimation(ScaleTransform.ScaleYProperty, new DoubleAnimation(1, newImageHeight / this.rootControl.ActualHeight, animationDuration));
        
      }

      tt.BeginAnimation(TranslateTransform.XProperty, new DoubleAnimation(0, this.guiData.center.X - newImageWidth / 2 - Canvas.GetLeft(rootControl), animationDuration));
      tt.BeginAnimation(TranslateTransform.YProperty, new DoubleAnimation(0, this.guiData.center.Y - newImageHeight / 2 - Canvas.GetTop(rootControl), animationDuration));

      this.label.RenderTransform = new TranslateTransform();
      this.label.RenderTransform.BeginAnimation(TranslateTransform.XProperty, new DoubleAnimation(0, this.guiData.center.X - (Canvas.GetLeft (this.label) + this.label.ActualWidth / 2), animationDuration));
      this.label.RenderTransform.BeginAnimation(TranslateTransform.YProperty, new DoubleAnimation(0, this.guiData.center.Y + newImageHeight / 2 - Canvas.GetTop (this.label), animationDuration));


      // Scaling around the line's start point collapses it into the center as the scale runs from
      // 1 to 0.
      this.line.RenderTransform = new ScaleTransform(0, 0, this.line.X1, this.line.Y1);
      this.line.RenderTransform.BeginAnimation(ScaleTransform.ScaleXProperty, new DoubleAnimation(1, 0, animationDuration));
      this.line.RenderTransform.BeginAnimation(ScaleTransform.ScaleYProperty, new DoubleAnimation(1, 0, animationDuration));
    }

    public void fadeAway(TimeSpan animationDuration)
    {
      // Image and label share one 1-to-0 animation; the line fades from its similarity-based
      // opacity. Finished animations keep holding their end value until resetAnimations removes
      // them.
      DoubleAnimation da = new DoubleAnimation(1, 0, animationDuration);
      this.label.BeginAnimation(FrameworkElement.OpacityProperty, da);
      this.rootControl.BeginAnimation(FrameworkElement.OpacityProperty, da);

      double fullLineOpacity = computeLineOpacity();
      DoubleAnimation lineDa = new DoubleAnimation(fullLineOpacity, 0, animationDuration);
      this.line.BeginAnimation(FrameworkElement.OpacityProperty, lineDa);

    }

    public void bringToFront(TimeSpan animationDuration)
    {
      DoubleAnimation da = new DoubleAnimation(0, 1, animationDuration);
      this.label.BeginAnimation(FrameworkElement.OpacityProperty, da);
      this.rootControl.BeginAnimation(FrameworkElement.OpacityProperty, da);

      double fullLineOpacity = computeLineOpacity();
      DoubleAnimation lineDa = new DoubleAnimation(0, fullLineOpacity, animationDuration);
      this.line.BeginAnimation(FrameworkElement.OpacityProperty, lineDa);

    }

    public void startDownloadAnimation()
    {
      // Pulses opacity between 1 and 0.5 each second without end; only resetAnimations or a later
      // opacity animation stops it.
      DoubleAnimation da = new DoubleAnimation(1, 0.5, TimeSpan.FromSeconds(1));
      da.RepeatBehavior = RepeatBehavior.Forever;
      da.AutoReverse = true;
      rootControl.BeginAnimation(FrameworkElement.OpacityProperty, da);
    }

    public void resetAnimations()
    {
      // Removing the animation clocks lets the local values written next take effect; all three
      // elements end fully opaque with no transform, the line too regardless of its similarity.
      this.rootControl.ApplyAnimationClock(FrameworkElement.OpacityProperty, null);
      this.rootControl.RenderTransform = null;
      this.rootControl.Opacity = 1;
      this.label.ApplyAnimationClock (FrameworkElement.OpacityProperty, null);
      this.label.RenderTransform = null;
      this.label.Opacity = 1;
      this.line.ApplyAnimationClock (FrameworkElement.OpacityProperty, null);
      this.line.RenderTransform = null;
      this.line.Opacity = 1;
    }
  }
}
