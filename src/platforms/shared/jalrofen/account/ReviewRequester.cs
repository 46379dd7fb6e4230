/*
 * Takes a native review request as an Action in requestReviewWrapper, whose body is empty, so the
 * action is not run here.
 */
using ixtaro;
using ixtaro.clerk;
using ixtaro.jalrofen;
using ixtaro.jalrofen.app;
using ixtaro.rw;
using ixtaro.tec;
using ixtaro.tec.gui;
using System;
using System.Runtime.Serialization.Json;
using System.Web;

namespace jalrofen.app
{
	static class ReviewRequester
	{
		public static void requestReviewWrapper(Action nativeRequestReviewInvoke)
		{
		}
	}
}
