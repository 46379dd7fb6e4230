/*
 * Gives the app one static entry point per user event, such as design files being created, undone,
 * exported or viewed, settings changes and beam-editing toggles, along with small structs that
 * carry event details. Every method body here is empty and marked NoInlining, so each call stays a
 * real call in compiled code and returns without touching its arguments. The structs expose only
 * setters over private fields, and as value types they are copied on assignment and when passed by
 * value.
 */
using System;
using System.Runtime.CompilerServices;
using jalrofen.app;
using jalrofen.system;
using ixtaro.numerics;
using ixsavo.instrumentation;

namespace ixsavo.view.app
{
	static class UserStory
	{
		/// <summary>
		/// This is the only method that takes a nullable context; eventObject defaults to null when
		/// it is omitted.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static void send (user_context? ctx, string eventName, object eventObject = null)
		{
		}

		/// <summary>
		/// value may be null, as value_with_units? allows.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void valueChanged (user_context ctx, string eventName, value_with_units? value)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void designFileCreatedByPageView (user_context ctx)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void designFileUndo (user_context ctx)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void designFileRedo (user_context ctx)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void designFileDeleted (user_context ctx)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void designRevisionExported (user_context ctx)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void designRevisionExportedPdf (user_context ctx)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void designRevisionViewed (user_context ctx)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void newModelCard (user_context ctx)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void existingModelCard (user_context ctx)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void existingDesignLoaded (user_context ctx)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void crossSectionFileModified (user_context ctx)
		{
		}

		/// <summary>
		/// Obsolete has no message or error flag here, so each call site compiles with a warning
		/// rather than failing; the same holds for libraryCrossSectionView, shapeEvent and
		/// libraryMaterialSelected.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Obsolete]
		public static void libraryCrossSectionSelected (object shapeInfo)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Obsolete]
		public static void libraryCrossSectionView (object shapeInfo)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Obsolete]
		static void shapeEvent (string eventName, object shapeInfo)
		{
		}

		/// <summary>
		/// renderHint is the only detail passed besides the context.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void customCrossSectionTemplateSelected (user_context ctx, string renderHint)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Obsolete]
		public static void libraryMaterialSelected (user_context ctx, object info)
		{
		}

		/// <summary>
		/// Unlike most methods here, this one and enabledDatabaseSettingsChanged take no
		/// user_context.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void unitsSettingsChanged (string unitSemantic, unit_info unit)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void enabledDatabaseSettingsChanged ()
		{
		}

		/// <summary>
		/// sigFigs is a plain int, and no range is enforced here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void sigFigSettingsChanged (user_context ctx, int sigFigs)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void notationSettingsChanged (user_context ctx, string notation)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void momentYAxisSettingsChanged (user_context ctx, bool inverted)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void equations (user_context ctx)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void equationsAxisToggleToggled (user_context ctx)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void shearStressToggleToggled (user_context ctx)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void bendingStressToggleToggled (user_context ctx)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void beamWeightToggled (user_context ctx)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void beamLoadAdded (user_context ctx, string loadType)
		{
		}
	}

	/// <summary>
	/// As a value type, assigning it or passing it by value copies its five string references, so a
	/// setter called on a copy leaves the original unchanged.
	/// </summary>
	public struct shape_info_event
	{
		string _designationId;
		string _designationFPS;
		string _designationSI;
		string _standard;
		string _sectionType;

		public string designationId { set => _designationId = value; }
		public string designationFPS { set => _designationFPS = value; }
		public string designationSI { set => _designationSI = value; }
		public string standard { set => _standard = value; }
		public string sectionType { set => _sectionType = value; }
	}

	/// <summary>
	/// Follows the same setter-only pattern as shape_info_event, with two strings.
	/// </summary>
	public struct unit_settings_changed_event
	{
		string _semantic;
		string _unitNameId;

		public string semantic { set => _semantic = value; }
		public string unitNameId { set => _unitNameId = value; }
	}

	/// <summary>
	/// value and internalValue are nullable, so either can be left unset independently of units.
	/// </summary>
	public struct value_changed_event
	{
		double? _value;
		string _units;
		double? _internalValue;

		public double? value { set => _value = value; }
		public string units { set => _units = value; }
		public double? internalValue { set => _internalValue = value; }
	}

	public struct load_added_event
	{
		string _type;

		public string type { set => _type = value; }
	}
}
