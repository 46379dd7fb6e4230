/*
 * Base for the result diagram helpers. It supplies captions and the results page name through
 * overrides, holds the shared plot group, and draws a tinted check-seal icon when a pointer
 * update's limit check is close enough to 1.
 */
using Foundation;
using UIKit;
using UIKit.Sugar;
using UIKit.ImageHelper;

using jalrofen.general;
using jalrofen.drawing;
using jalrofen.config;
using jalrofen.app;
using jalrofen.model;

using ixtaro.numerics;

using Drawing = jalrofen.drawing;
using ixsavo.view.min.plot;
using ixsavo.model.calculation;
using ixtaro.drawing.structuredtext;
using ixtaro.serialization.yaml;

namespace ixsavo.view.min.diagrams
{
	abstract partial class DiagramViewHelper
	{
		/// <summary>
		/// Returns the identifier for the results page associated with
		/// this view.
		/// </summary>
		/// <value>The results page identifier.</value>
		public abstract string resultsPageName { get; }

		/// <summary>
		/// The diagram's caption, visible in the header of the screen.
		/// </summary>
		protected abstract string caption { get; }

		/// <summary>
		/// Defaults to the plain caption; the force, shear and deflection helpers override it with
		/// their symbol.
		/// </summary>
		protected virtual StructuredText structuredCaption
			=> new StructuredText(caption);

		/// <summary>
		/// The diagram's mathematical symbol.
		/// </summary>

		protected abstract string subcaption { get; }

		/// <summary>
		/// Shared with the plot view; style() and receiveProps write flags and colours into it.
		/// </summary>
		public PlotViewGroupHelper group;

		public virtual void style()
		{ }

		double? limitCheck;

		readonly StructuredText captionText;

		/// <summary>
		/// Draws nothing unless displayLimitCheck is true and the system image loads. The tint
		/// comes from the group's rendering colours and falls back to green.
		/// </summary>
		public void maybeRenderCheckIcon(Drawing.IGraphics g, Drawing.rectangle _frame, bool displayLimitCheck)
		{

			if (displayLimitCheck)
			{
				var image = UIImageHelper.WithSystemName("checkmark.seal");
				if (image != null)
				{
					var tintColor = (group.renderingColors?.checkIconColor?.uiColor).coalesce(
						UIColor.Green);
					image = image.ApplyTintColor(tintColor);

					var frame = _frame;
					// With a frame at x=0 and width 400, the icon starts at 238 and is 46 wide, so
					// its right edge sits 116 inside the frame's right side.
					frame.x += frame.width - (46.0 + 116);
					frame.width = 46.0;

					// Insets the icon 11 points from the top and 11 from the bottom.
					frame.y += 11;
					frame.height -= 22;

					// The graphics context is pushed so that UIImage.Draw paints into g's
					// CGContext, then popped afterwards.
					UIGraphics.PushContext(g.cgContext);
					image.Draw(frame.mapWith(CGRectExtension.tocg));
					UIGraphics.PopContext();
				}
			}
		}

		public void receiveProps(diagrams_update update)
			=> receiveProps(update.horizontal_pointer);

		public void receiveProps(horizontal_pointer_results? update)
		{
			limitCheck = update?.limit_check_value;
			// The threshold is 0.995, so 0.996 shows the icon and 0.99 hides it. A null limit
			// check compares as false and hides it.
			group.checkIconVisible = limitCheck >= (1.0 - 5e-3);
		}
	}
}
