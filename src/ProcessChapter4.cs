namespace Tool
{
	// This class is only special Process for Chapter 4
	public class ProcessChapter4
	{
		public int[] allocation;
		public int[] maximum;
		public int[] need;
		
		public ProcessChapter4()
		{
		}
	}
}
