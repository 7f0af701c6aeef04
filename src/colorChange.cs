/*
 * Runs two independent colour pickers, each with nine swatches and a matching set of tick-mark
 * objects. Choosing a swatch clears every tick in that picker, shows the chosen one and saves the
 * swatch's red, green and blue bytes through static properties backed by PlayerPrefs. Those
 * properties read and write PlayerPrefs on every access without caching, so any code can read the
 * saved colours.
 */
using UnityEngine;


public class colorChange : MonoBehaviour {
	
	/// <summary>
	/// Swatch colours for the first and second picker, indexed by the handler argument; only
	/// entries 0–8 are read.
	/// </summary>
	public Color32[] board_Obj;
	public Color32[] bo_board_Obj;
	public GameObject[] tick_mark;
	public GameObject[] b_tick_mark;
	
	/// <summary>
	/// Reads PlayerPrefs on each access, and a key that was never set reads as 0. Values are kept
	/// on the 0–255 byte scale rather than 0–1, so a swatch of (255,128,0) saves 255, 128 and 0.
	/// </summary>
	public static float b_red
	{
		get { return PlayerPrefs.GetFloat("br"); }
		set { PlayerPrefs.SetFloat("br", value); }
	}
	
	public static float b_green
	{
		get { return PlayerPrefs.GetFloat("bg"); }
		set { PlayerPrefs.SetFloat("bg", value); }
	}
	
	public static float b_blue
	{
		get { return PlayerPrefs.GetFloat("bb"); }
		set { PlayerPrefs.SetFloat("bb", value); }
	}
	
	/// <summary>
	/// These keys hold the second picker's colour, apart from the first picker's.
	/// </summary>
	public static float bb_red
	{
		get { return PlayerPrefs.GetFloat("bbr"); }
		set { PlayerPrefs.SetFloat("bbr", value); }
	}
	
	public static float bb_green
	{
		get { return PlayerPrefs.GetFloat("bbg"); }
		set { PlayerPrefs.SetFloat("bbg", value); }
	}
	
	public static float bb_blue
	{
		get { return PlayerPrefs.GetFloat("bbb"); }
		set { PlayerPrefs.SetFloat("bbb", value); }
	}
	
	/// <summary>
	/// Handler for a board swatch; i is the index into board_Obj and tick_mark, and tick_mark must
	/// have at least nine entries, one per swatch 0–8.
	/// </summary>
	public void SetColor(int i)
	{
		// All nine ticks are cleared first so that only the chosen swatch stays marked.
		tick_mark[0].SetActive(false);
		tick_mark[1].SetActive(false);
		tick_mark[2].SetActive(false);
		tick_mark[3].SetActive(false);
		tick_mark[4].SetActive(false);
		tick_mark[5].SetActive(false);
		tick_mark[6].SetActive(false);
		tick_mark[7].SetActive(false);
		tick_mark[8].SetActive(false);
		
		// If i is outside 0–8, no case matches and all three bytes stay 0.
		byte r = 0;
		byte g = 0;
		byte b = 0;
		
		// Every case reads the same fields of board_Obj[i], so for 0–8 the result is just that
		// swatch's RGB.
		switch(i)
		{
		case 0:
			r = board_Obj[i].r;
			g = board_Obj[i].g;
			b = board_Obj[i].b;
			break;
		case 1:
			r = board_Obj[i].r;
			g = board_Obj[i].g;
			b = board_Obj[i].b;
			break;
		case 2:
			r = board_Obj[i].r;
			g = board_Obj[i].g;
			b = board_Obj[i].b;
			break;
		case 3:
			r = board_Obj[i].r;
			g = board_Obj[i].g;
			b = board_Obj[i].b;
			break;
		case 4:
			r = board_Obj[i].r;
			g = board_Obj[i].g;
			b = board_Obj[i].b;
			break;
		case 5:
			r = board_Obj[i].r;
			g = board_Obj[i].g;
			b = board_Obj[i].b;
			break;
		case 6:
			r = board_Obj[i].r;
			g = board_Obj[i].g;
			b = board_Obj[i].b;
			break;
		case 7:
			r = board_Obj[i].r;
			g = board_Obj[i].g;
			b = board_Obj[i].b;
			break;
		case 8:
			r = board_Obj[i].r;
			g = board_Obj[i].g;
			b = board_Obj[i].b;
			break;
		}
		
		// This tick is shown only after all nine have been cleared, so it stays visible.
		tick_mark [i].SetActive (true);
		
		// Each byte widens to a float. The log prints red, blue, green in that order.
		b_red = r;
		b_blue = b;
		b_green = g;
		Debug.Log("color:-->" + (b_red) + "," + (b_blue) + "," + (b_green));
		
	}
	
	/// <summary>
	/// Same steps as SetColor, but for the second picker: it reads bo_board_Obj, marks b_tick_mark
	/// (which needs nine entries) and saves to the bb_ keys.
	/// </summary>
	public void SetColor_b(int i)
	{
		b_tick_mark[0].SetActive(false);
		b_tick_mark[1].SetActive(false);
		b_tick_mark[2].SetActive(false);
		b_tick_mark[3].SetActive(false);
		b_tick_mark[4].SetActive(false);
		b_tick_mark[5].SetActive(false);
		b_tick_mark[6].SetActive(false);
		b_tick_mark[7].SetActive(false);
		b_tick_mark[8].SetActive(false);
		
		byte r = 0;
		byte g = 0;
		byte b = 0;
		
		switch(i)
		{
		case 0:
			r = bo_board_Obj[i].r;
			g = bo_board_Obj[i].g;
			b = bo_board_Obj[i].b;
			break;
		case 1:
			r = bo_board_Obj[i].r;
			g = bo_board_Obj[i].g;
			b = bo_board_Obj[i].b;
			break;
		case 2:
			r = bo_board_Obj[i].r;
			g = bo_board_Obj[i].g;
			b = bo_board_Obj[i].b;
			break;
		case 3:
			r = bo_board_Obj[i].r;
			g = bo_board_Obj[i].g;
			b = bo_board_Obj[i].b;
			break;
		case 4:
			r = bo_board_Obj[i].r;
			g = bo_board_Obj[i].g;
			b = bo_board_Obj[i].b;
			break;
		case 5:
			r = bo_board_Obj[i].r;
			g = bo_board_Obj[i].g;
			b = bo_board_Obj[i].b;
			break;
		case 6:
			r = bo_board_Obj[i].r;
			g = bo_board_Obj[i].g;
			b = bo_board_Obj[i].b;
			break;
		case 7:
			r = bo_board_Obj[i].r;
			g = bo_board_Obj[i].g;
			b = bo_board_Obj[i].b;
			break;
		case 8:
			r = bo_board_Obj[i].r;
			g = bo_board_Obj[i].g;
			b = bo_board_Obj[i].b;
			break;
		}
		b_tick_mark [i].SetActive (true);
		
		bb_red = r;
		bb_blue = b;
		bb_green = g;
		// The log order is red, blue, green here as well.
		Debug.Log("bo_color:-->" + (bb_red) + "," + (bb_blue) + "," + (bb_green));
		
	}
	
}
