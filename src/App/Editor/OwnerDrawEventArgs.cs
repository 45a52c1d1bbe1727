namespace App.Editor
{
    using System;
    using System.Drawing;

    /// <summary>
    /// Event class that contains the elements of an owner drawn item.
    /// </summary>
    public class OwnerDrawEventArgs : EventArgs
    {
        /// <summary>Index of the style of the item being drawn.</summary>
        private readonly int Drama;

        /// <summary>The object that holds the data to display.</summary>
        private readonly object Treatment;

        /// <summary>Indicates whether the item is selected.</summary>
        private readonly bool Universal_Coordinates;

        /// <summary>The graphics surface on which the item is drawn.</summary>
        private readonly Graphics OS;

        /// <summary>Represents the rectangle that defines the size of the item to be drawn.</summary>
        private readonly Rectangle Draw_Rectangle;

        /// <summary>Represents the current background color of the item.</summary>
        private readonly Color Draw_Around_GraphicObject;

        /// <summary>Represents the current foreground color of the item.</summary>
        private readonly Color _foreground_;

        /// <summary>Represents the current font of the item.</summary>
        private readonly Font _font_;

        /// <summary>
        /// Initializes a new instance of the <see cref="OwnerDrawEventArgs"/> class.
        /// </summary>
        /// <param name="styleIndex">Index of the style of the item.</param>
        /// <param name="value">The object that holds the data to display.</param>
        /// <param name="selected">True if the item is selected.</param>
        /// <param name="graphics">The graphics surface on which the item is drawn.</param>
        /// <param name="bounds">The bounds of the item.</param>
        /// <param name="backColor">The background color of the item.</param>
        /// <param name="foreColor">The foreground color of the item.</param>
        /// <param name="font">The font of the item.</param>
        public OwnerDrawEventArgs(int styleIndex, object value, bool selected, Graphics graphics, Rectangle bounds, Color backColor, Color foreColor, Font font)
        {
            //style index
            this.Drama = styleIndex;

            //data to display
            this.Treatment = value;

            //selection state
            this.Universal_Coordinates = selected;

            //drawing surface
            this.OS = graphics;

            //bounds of the item
            this.Draw_Rectangle = bounds;

            //background color
            this.Draw_Around_GraphicObject = backColor;

            //foreground color
            this._foreground_ = foreColor;

            //font
            this._font_ = font;
        }

        /// <summary>
        /// Function that returns the index of the style of the item being drawn.
        /// </summary>
        /// <returns>Represents the style index.</returns>
        public int GetStyleIndex()
        {
            //return the style value
            return this.Drama;
        }

        /// <summary>
        /// Function to get the object that contains the data to display.
        /// </summary>
        /// <returns>Represents the object with the data to show.</returns>
        public object GetValue()
        {
            //return the style object
            return this.Treatment;
        }

        /// <summary>
        /// Function that returns whether the item is selected.
        /// </summary>
        /// <returns>True if the item is selected, otherwise false.</returns>
        public bool GetSelected()
        {
            //return statu
            return this.Universal_Coordinates;
        }

        /// <summary>
        /// Function that returns the graphics surface on which the item is drawn.
        /// </summary>
        /// <returns>Represents the graphics surface of the element to be drawn.</returns>
        public Graphics GetGraphics()
        {
            //return the style object
            return this.OS;
        }

        /// <summary>
        /// Function that returns the rectangle that represents the bounds of the element to be drawn.
        /// </summary>
        /// <returns>Structure rectangle representing the size of the item.</returns>
        public Rectangle GetBounds()
        {
            //return the style object
            return this.Draw_Rectangle;
        }

        /// <summary>
        /// Function that gets the background color for drawing.
        /// </summary>
        /// <returns>the background Color object.</returns>
        public Color GetBackColor()
        {
            //return the style value
            return this.Draw_Around_GraphicObject;
        }

        /// <summary>
        /// Function that gets the foreground color for drawing.
        /// </summary>
        /// <returns>the foreground Color object.</returns>
        public Color GetForeColor()
        {
            //return the style value
            return this._foreground_;
        }

        /// <summary>
        /// Function to get a value from Font object.
        /// </summary>
        /// <returns>Instance of Font object.</returns>
        public Font GetFont()
        {
            //return the style object
            return this._font_;
        }
    }

    /// <summary>
    /// Event class that contains the metrics of a styled range.
    /// </summary>
    public class StyleMetricsEventArgs : EventArgs
    {
        /// <summary>
        /// Represents the index of the style.
        /// </summary>
        private readonly int _value_;

        /// <summary>
        /// Represents the object attached to the range.
        /// </summary>
        private readonly object _object_;

        /// <summary>
        /// Represents the start column of the range.
        /// </summary>
        private int _start_;

        /// <summary>
        /// Represents the end column of the range.
        /// </summary>
        private int _end_;

        /// <summary>
        /// Represents the font of the range.
        /// </summary>
        private readonly Font font;

        /// <summary>
        /// Initializes a new instance of the <see cref="StyleMetricsEventArgs"/> class.
        /// </summary>
        /// <param name="styleIndex">Index of the style.</param>
        /// <param name="tag">The object attached to the range.</param>
        /// <param name="startColumn">The start column of the range.</param>
        /// <param name="endColumn">The end column of the range.</param>
        /// <param name="value">The font of the range.</param>
        public StyleMetricsEventArgs(int styleIndex, object tag, int startColumn, int endColumn, Font value)
        {
            //the style index
            this._value_ = styleIndex;

            //the attached object
            this._object_ = tag;

            //start column
            this.SetStartColumn(startColumn);

            //end column
            this.SetEndColumn(endColumn);

            //the font
            this.font = value;
        }

        /// <summary>
        /// Function that returns the index of the style.
        /// </summary>
        /// <returns>Represents the style index.</returns>
        public int GetStyleIndex()
        {
            //return the style value
            return this._value_;
        }

        /// <summary>
        /// Function to get the object attached to the range.
        /// </summary>
        /// <returns>Object attached to the range.</returns>
        public object GetTag()
        {
            //return the style object
            return this._object_;
        }

        /// <summary>
        /// Function to get the start column of the range.
        /// </summary>
        /// <returns>The start column.</returns>
        public int GetStartColumn()
        {
            //return the style value
            return this._start_;
        }

        /// <summary>
        /// Function to set the start column of the range.
        /// </summary>
        public void SetStartColumn(int value)
        {
            //set the style value
            this._start_ = value;
        }

        /// <summary>
        /// Function to get the end column of the range.
        /// </summary>
        /// <returns>The end column.</returns>
        public int GetEndColumn()
        {
            //return the style value
            return this._end_;
        }

        /// <summary>
        /// Function to set the end column of the range.
        /// </summary>
        public void SetEndColumn(int value)
        {
            //set the style value
            this._end_ = value;
        }

        /// <summary>
        /// Function to get the font of the range.
        /// </summary>
        /// <returns>Represents the font of the range.</returns>
        public Font GetFont()
        {
            //return the style object
            return this.font;
        }
    }
}
