using System;

using ixsavo.model.design;
using ixsavo.model.design.material;
using ixsavo.view.controller;
using ixsavo.view.design;

using jalrofen;
using jalrofen.control;
using jalrofen.document;
using jalrofen.drawing;
using jalrofen.ios.dialogs;
using jalrofen.ios.view;
using jalrofen.drawing.drawables;
using jalrofen.view;
using jalrofen.view.dialogs;

using Foundation;

using UIKit;
using ixsavo.model.design.loads;
using static jalrofen.TextUtilities;
using ixsavo.view.config;
using beamer.model.render;
using jalrofen.drawing.controls;
using ixsavo.model.design.analysis;
using Embers.ios;
using function_ensemble;
using frame.model;
using frame.view.design;
using frame.model.file;
using my_model;
using frame;

namespace ixtaro.ios.view
{
	static class NativeIosOpenFileDialog
	{
		class CustomDocumentPicker
			: UIDocumentPickerViewController
		{
			public Action wasCancelledFallback { private get; set; }

			public override void ViewDidDisappear( bool animated )
			{
			}

			void invokeCancelledFallback()
			{
			}
		}
	}
}
