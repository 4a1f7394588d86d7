namespace Keeper.Controls;

public class PinchZoom : ContentView
{
    const double lowerScale = 1f;
    const double upperScale = 3.5f;
    const double lowerTranslate = 0;
    const double upperTranslate = 0;

	Thickness panningBoundary = new Thickness(0, 50, 0, 80);
	Point panOffSet = new Point(0, 0);
	

	bool _isInActive;
	bool _stopPanning;
	bool _isPinching;

    double _currentScale = lowerScale;
    double _translateX = lowerTranslate;
    double _translateY = lowerTranslate;
    
    double startPanningY;
	double startPanningX;

	double startScale;
	double startScaleAnchorX;
	double startScaleAnchorY;
    double startTranslateX;
    double startTranslateY;

	double rawElementPageWidth;
	double rawElementPageHeight;

	double rawElementWidth;
	double rawElementHeight;


	PinchGestureRecognizer pinchZoom = new();
	PanGestureRecognizer panGesture = new();
	TapGestureRecognizer doubleTapGestureRecognizer = new();


	public static readonly BindableProperty ContentScaleProperty =
		BindableProperty.Create(nameof(ContentScale), typeof(double), typeof(PinchZoom), 1.0, propertyChanged: OnContentScaleChanged);


    /// <summary>
    /// Reads and writes ScaleProperty, not ContentScaleProperty, so setting this never raises
    /// OnContentScaleChanged.
    /// </summary>
    public double ContentScale
    {
        set
		{
            SetValue(ScaleProperty, value);
        }
        get
		{ 
            return (double)GetValue(ScaleProperty);
		}
    }

    /// <summary>
    /// The pinch, pan and double tap recognizers are all added so their handlers run.
    /// </summary>
    public PinchZoom()
	{

        pinchZoom.PinchUpdated += PinchUpdated;
        doubleTapGestureRecognizer.NumberOfTapsRequired = 2;
        doubleTapGestureRecognizer.Tapped += OnDoubleTapGestureRecognizer;
        panGesture.PanUpdated += PanningHandler;
        GestureRecognizers.Add(pinchZoom);
        GestureRecognizers.Add(panGesture);
        GestureRecognizers.Add(doubleTapGestureRecognizer);

        ///since the layout uses contents natural size to place it. Scale property of the Pincher
        ///doesn't quite play very well. That's why we are adding our content to a Grid and the Grid to
        ///the Content of this Pincher. This help us to nicely fit the whole image within the bounds
        Content = new Grid()
		{
		    HeightRequest = 500,
            WidthRequest = 500,
            HorizontalOptions = LayoutOptions.Start,
            VerticalOptions = LayoutOptions.Start,
            Children =
             { 
				new Image() 
				{ 
					Source = "https://images.unsplash.com/photo-1521146764736-56c929d59c83?ixid=APP_ID_PLACEHOLDER&auto=format&fit=crop&w=975&q=80", 
					Aspect = Aspect.AspectFit
				}
             }
        };
	}

	private void OnDoubleTapGestureRecognizer(object sender, TappedEventArgs e)
	{
		// Exact compare works because _currentScale is only ever set to the constants 1 or 2 here;
		// any other value resets to 1.
		if (_currentScale != lowerScale)
		{
			ResetContent();
			// After the reset the scale is already 1, so this mostly stores the raw size as the
			// content's unscaled size.
			SetupContent();
		}
		else
		{

			 var touchPoint = e.GetPosition(Content);
			 SetupAnchor((double)touchPoint.Value.X, (double)touchPoint.Value.Y);
		     // Doubles around the tap point. For example, with 500 wide content in a 500 wide view
		     // and a tap at x=100: half of the new width is 500, the target is 500-100=400, and
		     // the translation is 250-250+400=400.
		     Content.Scale = 2;
             _currentScale = 2;
             var newWidth = Content.Width * 2;
             var newHeight = Content.Height * 2;

             var newHalfWidth = newWidth * 0.5;
             var newHalfHeight = newHeight * 0.5;

             var actualTargetX = newHalfWidth - (double)touchPoint.Value.X;
             var actualTargetY = newHalfHeight - (double)touchPoint.Value.Y;

             var distanceFromWidth = Content.Width * 0.5;
             var distanceFromHeight = Content.Height * 0.5;

             var targetTranslateX = (Width * 0.5) - distanceFromWidth + actualTargetX;
             var targetTranslateY = (Height * 0.5) - distanceFromHeight + actualTargetY;

             Content.TranslationX = targetTranslateX;
             Content.TranslationY = targetTranslateY;

             _translateX = targetTranslateX;
             _translateY = targetTranslateY;
        }
	}

	///@scale reesembles pinch gesture recognizer zoom. @scaleOrigin is the Absolute X of the
	///center of the two pinch points and @scaleOriginY is the Absolute Y of the couple fingers
	///when pinching.
	public async Task ZoomTo(double scale, double scaleOriginX, double scaleOriginY)
	{
        ///First scale
        await Content.ScaleTo(scale, 250, easing: Easing.CubicIn);
        ///Since we can't really scale up from top left of the Grid, ScaleOriginY & ScaleOriginX gave us the ability to
        ///set the origin property to whatever point our pinch/tap zoom occurred. This gives smoothness to the transition.
        Content.ScaleTo(1f, 100);
        ///Then translate XY POint
        await Content.TranslateTo(0, 0);
    }







	#region Updaters
	///If you want to zoom elements position while pinching, chane Content to something else.
    void PinchUpdated(object sender, PinchGestureUpdatedEventArgs e)
	{
		switch (e.Status)
		{
			case GestureStatus.Started:
					SetupContent();

				///To set the Origin of the zoom to center of Pinch Points.
					SetupAnchor(e.ScaleOrigin.X, e.ScaleOrigin.Y);

				///Lets put some handy variables to work.
					_isPinching = true;
					startScale = Content.Scale;
					startTranslateX = _translateX;
					startTranslateY = _translateY;

		        break;

			case GestureStatus.Running:
		     		// e.Scale is the change since the last update, so it is applied to the
		     		// current scale to accumulate the total.
		     		var newScale = Content.Scale * e.Scale;
					
				///Limiting the Scale to lower and upper bounds.
			 if(newScale < lowerScale || newScale > upperScale) break;

					///simple multiplication to get new width and height.
					var newWidth = Content.Width * e.Scale;
					var newHeight = Content.Height * e.Scale;

					var newHalfWidth = newWidth * 0.5;
					var newHalfHeight = newHeight * 0.5;

					///Actual Target is the point to which our AnchorX and AnchorY
					///would translate to once scaled.
					var actualTargetX = newHalfWidth - (Content.Width * Content.AnchorX);
					var actualTargetY = newHalfHeight - (Content.Height * Content.AnchorY);

					///GetDistance To where our previous element should be placed to make it look at center.
					///Main Idea here is to get image back to center after zoom while not moving it away from the pinch.
					var distanceFromWidth = Content.Width * 0.5;
					var distanceFromHeight = Content.Height * 0.5;

					var targetTranslateX = (Width * 0.5) - distanceFromWidth + actualTargetX;
					var targetTranslateY = (Height * 0.5) - distanceFromHeight + actualTargetY;

					///Do the zoom
		            Content.Scale = newScale;

					///And set our image to its new transalted point
					Content.TranslationX = targetTranslateX;
					Content.TranslationY = targetTranslateY;

					///Save it for reference points.
					_translateX = Content.TranslationX;
					_translateY = Content.TranslationY;
                break;

			case GestureStatus.Completed:
		        // Puts the translation back to the last pinch value only on an axis where the
		        // scaled content fits inside the view.
		        BoundContentWhilePanning();
				// Marks the pinch as over before the pan Completed clears _stopPanning, so a pan
				// that outlives the pinch stays blocked until it ends.
				_isInActive = false;
				_isPinching = false;
		        break;
		}
	}

	///Pan Updater
    void PanningHandler(object sender, PanUpdatedEventArgs e)
	{
		///Similar to pinch but in the opposite order
		switch (e.StatusType)
		{
			case GestureStatus.Started:
				///Very important, as soon as Pinch has completed,
		     	///all Gesture stataus buble up to this updater, this prevents
				///a pinch on an active panning gesture OR a panning on an active
				///pinch gesture
			if(_stopPanning) break;
		
					SetupContent();

		    	if(_currentScale == lowerScale) break;

					startTranslateX = _translateX;
					startTranslateY = _translateY;
					// Total offsets are taken relative to this point, so a pan that starts late
					// does not jump.
					startPanningX = e.TotalX;
					startPanningY = e.TotalY;

		        break;

			case GestureStatus.Running:
		    	if(_isPinching)
				{
					// Latched until the pan completes, so a pan can't resume mid-gesture once a
					// pinch has happened.
					_stopPanning = true;
					break;
				}
			if(_currentScale == lowerScale) break;
		    	if(_stopPanning) break;
					var distanceX = e.TotalX - startPanningX;
		     		var distanceY = e.TotalY - startPanningY;

					var newDistanceTranslateX = startTranslateX + distanceX;
					var newDistanceTranslateY = startTranslateY + distanceY;

		     		// With panOffSet at zero, X is accepted within -Left..0 or 0..Right, so it
		     		// only moves while inside that band and otherwise holds its last value.
		     		if((newDistanceTranslateX <= panOffSet.X && newDistanceTranslateX >= -panningBoundary.Left) ||
						(newDistanceTranslateX >= -panOffSet.X && newDistanceTranslateX <= panningBoundary.Right))
		     	  		Content.TranslationX = newDistanceTranslateX;

		     		// Y is accepted within -Bottom..0 or 0..Top, so the limits of 80 and 50 on the
		     		// two sides are swapped compared with X.
		     		if((newDistanceTranslateY <= panOffSet.Y && newDistanceTranslateY >= -panningBoundary.Bottom) ||
						(newDistanceTranslateY >= -panOffSet.Y && newDistanceTranslateY <= panningBoundary.Top))
		     	  		Content.TranslationY = newDistanceTranslateY;

		        break;
			case GestureStatus.Completed:
					_stopPanning = false;
					// Keeps the final position so that the next pan or pinch starts from it.
					_translateX = Content.TranslationX;
		     		_translateY = Content.TranslationY;
		      	break;
		}
	}
    #endregion

    #region Helpers

    ///In case we want Alternative zooms like How map zoom is.
    void ResetContent()
	{
		_currentScale = 1;

        Content.Scale = 1;
	}

	///Before all regarding transformations happens this initializer has to happen
    void SetupContent()
	{
		///The content's size as shown, its scale included; the scale itself stays as it is
		rawElementWidth = Content.Width * Content.Scale;
        rawElementHeight = Content.Height * Content.Scale;
	}

    void SetupAnchor(double touchPointX, double touchPointY)
    {
		///The Actual Touch point is then multiplied to it's anchor position
		Content.AnchorX = touchPointX / Content.Width;
		Content.AnchorY = touchPointY / Content.Height;

		///Raw element widtch/heights are then stored for better calculation further below.
		rawElementPageWidth = rawElementWidth / Content.Width;
		rawElementPageHeight = rawElementHeight / Content.Height;
    }


	///While Pinching, just like how maps limits zooming out, we just have to
	///make sure our content stays inside its window.
    void BoundContentWhilePanning()
	{
		var totalScaleProductWidth = () => Content.Width * _currentScale;
		var totalScaleProductHeight = () => Content.Height * _currentScale;

		///At Sceanrios where a whole content can be within its window, cap it to where it was set
		///during pinch, The cap is always set to where the content was scaled too.
		if(totalScaleProductWidth() < Width)
			Content.TranslationX = _translateX;

		if(totalScaleProductHeight() < Height)
			Content.TranslationY = _translateY;
	}




    #endregion



    #region OBSERVED PROPERTY
	///Extra Deets: The Observed property has to be there so that if backend
	///for some reason changes the scale, it updates not just the value of
	///CurrentScale but also the Scale property itself.
    static void OnContentScaleChanged(BindableObject bindable, object oldValue, object newValue)
        => ((PinchZoom)bindable).OnContentScaleChanged((double)newValue);

    void OnContentScaleChanged(double newValue)
    { 
		// Writes the view's own Scale, not Content.Scale. The check skips a redundant property
		// set.
		if(Scale != newValue)
		Scale = newValue;
    }


    #endregion


}
