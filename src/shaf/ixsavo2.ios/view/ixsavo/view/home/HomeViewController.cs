using System;

using jalrofen;
using jalrofen.ios.dialogs;
using jalrofen.ios.view;
using jalrofen.model.render;
using jalrofen.view;
using jalrofen.view.controller.forms.popover;
using jalrofen.view.dialogs;

using UIKit;

using ixsavo.view.controller;
using ixsavo.model.serialization;
using jalrofen.document;
using jalrofen.config;
using ixsavo.resources;

using humankind=ixsavo.model.serialization.humankind;
using jalrofen.ios.config;
using beamer.model.render;
using jalrofen.interop;

namespace ixsavo.view.home
{
	partial class CardListView
	 : PortableListView< string, (string designation, string ID) >
	{
		public jalrofen.app.user_context userContext
		{
			set { this.m_user = value; }
		}
		public Action< (string designation, string ID) > onDelete
		{
			set { this.onDeleteDocument = value; }
		}
		public Func< (string designation, string ID), string > onCopy
		{
			set { this.onCopyFilePath = value; }
		}

		public override void create()
		{
		}

		public override void wireEvents()
		{
		}

		public override void unwireEvents()
		{
		}

		void displayEllipsisMenu( INativeView sourceView, (string designation, string ID) row )
		{
		}


		public CardListView()
		{
		}


		void onCreateDocument()
		{
		}


		void onBeamDesignLoaded( ixsavo.model.design.BeamAnalysisModel model )
		{
		}


		void onFrameDesignLoaded( frame.model.file.FrameDesignFile model )
		{
		}
		void onEllipsisTapped( INativeView nativeView, (string designation, string ID) rowData )
		{
		}
		void onMenuCommand( string command, (string designation, string ID) data )
		{
		}
	}
}
