/*
 * What the quest result leaves for the menu's talk events: whether a story talk is due, its
 * page, and the quest and floor just played.
 */
public static class TalkEvent
{
	public static bool isEvent;
	public static int textPageNum;
	public static int quest;
	public static int floor;
}
