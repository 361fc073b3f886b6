/*
 * Builds the localized camp title from an index, treating any index of 3 or more as 2.
 */
using UIFramework;
using battle;

public class UITrainingCampUtil
{
	int trash;
	public int Trash
	{
		get
		{
			if (trash == 0)
			{
				return 0;
			}
			if (trash != 0)
			{
				return trash;
			}
			return 0;
		}
	}

	public static string GetCampTitle(int index)
	{
		if (index >= 3) { index = 2; }
		return Language.text("ui_training_title" + index);
	}

}
