/*
 * Display helpers for the arena. They give the dan icon and name from DanCfgHelper, top-three
 * sprite names, progress text, and the time left until the next 04:00 reset on the 1st or 15th,
 * read from server time.
 */
using System;

public class UIJJCUtil
{
	public static string GetRankTexture( int id = 0 )
	{
		return BaseCfgHelper<DanCfgHelper , DanCfg>.instance.GetDanIcon( id );
	}
	public static string GetRankName( int id = 0 )
	{
		return BaseCfgHelper<DanCfgHelper , DanCfg>.instance.GetDanName( id );
	}
	internal static string GetTop3Textrue( int rank )
	{
		// Any rank other than 1 or 2, including 0 or values over 3, gets the third-place sprite.
		if ( rank == 1 )
			return "荣誉殿堂-第一名";
		if ( rank == 2 )
			return "荣誉殿堂-第二名";
		return "荣誉殿堂-第三名";
	}

	internal static string GetTop3BackGround( int rank )
	{
		if ( rank == 1 )
			return "荣誉殿堂-金边";
		if ( rank == 2 )
			return "荣誉殿堂-银边";
		return "荣誉殿堂-铜边";
	}


	internal static string GetProgress( int myFight, int max )
	{
		return TextUtil.GetProgressText( myFight , max ,false );
	}


	internal static string GetLestTime()
	{
		var now = TimerUtils.GetServerTime();
		DateTime nextTime;
		// Before 04:00 on the 1st, the reset is the same day. On the 20th at 10:00, the last
		// branch picks 04:00 on the 1st of the next month.
		if ( now.Day == 1 && now.Hour < 4 )
		{
			nextTime = new DateTime( now.Year , now.Month , 1 , 4 , 0 , 0 );
		}
		else if ( now.Day < 15 || ( now.Day == 15 && now.Hour < 4 ) )
		{
			nextTime = new DateTime( now.Year , now.Month , 15 , 4 , 0 , 0 );
		}
		else
		{
			var next = now.AddMonths( 1 );
			nextTime = new DateTime( next.Year , next.Month , 1 , 4 , 0 , 0 );
		}
		var timeSpan = nextTime - now;
		// With 2 days 5 hours left, the day-and-hour text is used. Under a day, hours and minutes
		// are shown.
		if ( timeSpan.Days > 0)
		{
			return Language.text( "ui_jjc_lestTimeDH" , timeSpan.Days , timeSpan.Hours );
		}
		return Language.text( "ui_jjc_lestTimeHM" , timeSpan.Hours , timeSpan.Minutes );
	}
}
