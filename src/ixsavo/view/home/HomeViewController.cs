/*
 * Shows the user's stored designs as a scrolling list of cards beneath a header for creating new
 * designs from templates. The host sets the user context and the copy and delete callbacks before
 * create() runs, because create hands the user context to the header and to each new card. A
 * design picked from a template gets fresh ids and timestamps and is stored through the
 * data-access object registered for its type. The list then reloads and onDocumentCreated receives
 * the new row. A card's ellipsis menu passes copy or delete to the host's callbacks and reloads
 * the list afterwards.
 */
using System;
using System.Linq;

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
		jalrofen.app.user_context m_user;
		Action< (string designation, string ID) > onDeleteDocument;
		Func< (string designation, string ID), string > onCopyFilePath;

		/// <summary>
		/// Set-only. It is read by create() and by every row lookup, so it must be set before
		/// create().
		/// </summary>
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
			// The header is only made here, so LayoutSubviews and the event methods depend on
			// create() having run first.
			add( header = new CreateNewDesignHeaderCell() { userContext = m_user, onCreateNewTemplateClicked = onBeamDesignLoaded, onCreateNewFrameTemplateClicked = onFrameDesignLoaded } );
			RowCreated = ( list, type ) => new DesignCardCellView() { userContext = m_user };
			RowHeight = DesignCardCellView.minHeight;
			RowStyled = ( list, cell, row, i ) => {
				// Finds the card's stored design by scanning every design of that type for the
				// row's id; First throws if that design is no longer stored.
				var handle = jalrofen.app.user_context.daos[ row.designation ].type_iterator.all( m_user ).First( h => h.info.id == row.ID );
				var info = handle.info;
				var card = (DesignCardCellView)cell;
				card.setDesignModel( (info.title, info.description) );
				// The preview loads the design's analysis model again each time the row is styled.
				card.setPreviewModel( row.designation, handle.analysisModel.load() );
				card.onOptionsClicked = ( view, _ ) => onEllipsisTapped( view, row );
			};
			reloadCards();
		}

		CreateNewDesignHeaderCell header;

		/// <summary>The templates header on top, the design cards below it.</summary>
		public override void LayoutSubviews()
		{
			// Base layout runs first, and the loop then moves every card down by the header
			// height: a card at y 0 ends at y desiredHeight. The content size grows by the same
			// amount, so the last card can still be scrolled into view.
			base.LayoutSubviews();
			var top = CreateNewDesignHeaderCell.desiredHeight;
			header.frame = new jalrofen.drawing.rectangle( 0, 0, width, top );
			foreach( var cell in Cells ) cell.frame = cell.frame.offsetBy( new jalrofen.vectors.Vector( 0, top ) );
			contentSize = new jalrofen.vectors.Vector( width, contentSize.y + top );
		}

		public override void wireEvents()
		{
			base.wireEvents();
			header.wireEvents();
			foreach( var cell in Cells ) cell.wireEvents();
		}

		public override void unwireEvents()
		{
			// Unwires in the reverse of wireEvents' order: cards, then header, then the base.
			foreach( var cell in Cells ) cell.unwireEvents();
			header.unwireEvents();
			base.unwireEvents();
		}

		/// <summary>The stored designs, a row (type, id) each, by type; the latest updated first.</summary>
		public void reloadCards()
		{
			// Builds one section per registered type, keyed by its designation, with one row per
			// stored design holding that designation and the design's id.
			setRows( jalrofen.app.user_context.daos.Select( dao => (dao.Key, dao.Value.type_iterator.all( m_user ).Select( h => (dao.Key, h.info.id) )) ) );
		}

		void displayEllipsisMenu( INativeView sourceView, (string designation, string ID) row )
		{
			Native.showOptions( null, null, new[] { ("copy", "Copy"), ("delete", "Delete") }, true, sourceView, command => onMenuCommand( command, row ) );
		}


		public CardListView()
		{
		}


		/// <summary>Called with a new design's row once it is stored.</summary>
		public Action< (string designation, string ID) > onDocumentCreated;

		void onCreateDocument( string type, ixsavo.model.PersistedModel model, string id )
		{
			// Stores the design before reloading, so the new card is among the rows the reload
			// reads.
			jalrofen.app.user_context.daos[ type ].store( m_user, model );
			reloadCards();
			onDocumentCreated?.Invoke( (type, id) );
		}

		/// <summary>A template gave a new beam design: it is stored as a new document.</summary>
		void onBeamDesignLoaded( ixsavo.model.design.BeamAnalysisModel model )
		{
			var now = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
			// The copy gets separate random ids for the document and its revision, each 32 hex
			// digits with no hyphens, and one millisecond timestamp for both created and updated.
			var design = (ixsavo.model.design.BeamAnalysisFile)model with { id = Guid.NewGuid().ToString( "N" ), revision = Guid.NewGuid().ToString( "N" ), createdOn = now, updatedOn = now };
			onCreateDocument( ixsavo.view.app.SHEndpoints.beam_analysis, design, design.id );
		}

		void onFrameDesignLoaded( global::frame.model.file.FrameDesignFile model )
		{
			var now = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
			var design = model with { id = Guid.NewGuid().ToString( "N" ), revision = Guid.NewGuid().ToString( "N" ), createdOn = now, updatedOn = now };
			onCreateDocument( ixsavo.view.app.SHEndpoints.frame_design, design, design.id );
		}
		void onEllipsisTapped( INativeView nativeView, (string designation, string ID) rowData )
		{
			displayEllipsisMenu( nativeView, rowData );
		}
		void onMenuCommand( string command, (string designation, string ID) data )
		{
			switch( command ) {
			// Reloads even when no callback is set; any other command is ignored.
			case "copy": onCopyFilePath?.Invoke( data ); reloadCards(); break;
			case "delete": onDeleteDocument?.Invoke( data ); reloadCards(); break;
			}
		}
	}
}
