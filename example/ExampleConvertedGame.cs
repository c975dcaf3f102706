// The host's example game for the converted slot family (PhantomFiveReelConvertedSlotGame): the least a game maker
// gives a converted game — its symbols' pays, its reel strips, which symbols are wild, scatter and free spin, and
// when the free-spin symbols on the reels give free spins. Everything else (the bonus kinds and their queue, the
// check after each pay, the credit counter loop, the dashboard) is the family's and the engine's.
using UnityEngine;

public class ExampleConvertedGame : PhantomFiveReelConvertedSlotGame
{
	//Symbol enumeration
	public const int	EXAMPLE_SYMBOL_TEN			= 0;
	public const int	EXAMPLE_SYMBOL_JACK			= 1;
	public const int	EXAMPLE_SYMBOL_QUEEN		= 2;
	public const int	EXAMPLE_SYMBOL_KING			= 3;
	public const int	EXAMPLE_SYMBOL_ACE			= 4;
	public const int	EXAMPLE_SYMBOL_WILD			= 5;
	public const int	EXAMPLE_SYMBOL_SCATTER		= 6;
	public const int	EXAMPLE_SYMBOL_FREE_SPIN	= 7;

	public const int	EXAMPLE_MAX_SYMBOL_ENUM		= 8;
	// Three free-spin symbols (they are on reels 2-4 only) give this many free spins, again during free spins
	public const int	EXAMPLE_FREE_SPINS_AWARDED	= 5;

	// One tile per symbol, in symbol order (placeholder art)
	public Texture2D symbolsTexture;

	PhantomTileMap		m_pStaticSymbols;

	// the family's Init sets up its case; the game then runs the engine's set-up steps, as Spirit Wolf does
	public override void Init()
	{
		base.Init();

		InitGameVariables();
		InitReelProbs();
		InitSymbolPays();
		InitReelSymbols();
		InitSounds();
		InitBonusCoords();
		InitGraphics();
	}

	public override void InitSymbolPays()
	{
		base.InitSymbolPays();

		AddSymbolPay(EXAMPLE_SYMBOL_TEN,		0, 0,	5,		10,		50);
		AddSymbolPay(EXAMPLE_SYMBOL_JACK,		0, 0,	5,		15,		75);
		AddSymbolPay(EXAMPLE_SYMBOL_QUEEN,		0, 0,	10,		20,		100);
		AddSymbolPay(EXAMPLE_SYMBOL_KING,		0, 0,	10,		25,		125);
		AddSymbolPay(EXAMPLE_SYMBOL_ACE,		0, 0,	15,		40,		200);
		AddSymbolPay(EXAMPLE_SYMBOL_WILD,		0, 0,	25,		100,	500);
		AddSymbolPay(EXAMPLE_SYMBOL_SCATTER,	0, 0,	2,		10,		50);
		AddSymbolPay(EXAMPLE_SYMBOL_FREE_SPIN,	0, 0,	0,		0,		0);
	}

	public override void InitReelProbs()
	{
		base.InitReelProbs();

		int[] iReel1 = { EXAMPLE_SYMBOL_TEN, EXAMPLE_SYMBOL_ACE, EXAMPLE_SYMBOL_JACK, EXAMPLE_SYMBOL_KING, EXAMPLE_SYMBOL_QUEEN, EXAMPLE_SYMBOL_SCATTER, EXAMPLE_SYMBOL_TEN, EXAMPLE_SYMBOL_JACK, EXAMPLE_SYMBOL_WILD, EXAMPLE_SYMBOL_QUEEN, EXAMPLE_SYMBOL_TEN, EXAMPLE_SYMBOL_KING, EXAMPLE_SYMBOL_JACK, EXAMPLE_SYMBOL_ACE, EXAMPLE_SYMBOL_TEN, EXAMPLE_SYMBOL_QUEEN, EXAMPLE_SYMBOL_JACK, EXAMPLE_SYMBOL_KING, EXAMPLE_SYMBOL_TEN, EXAMPLE_SYMBOL_QUEEN };
		int[] iReel2 = { EXAMPLE_SYMBOL_JACK, EXAMPLE_SYMBOL_TEN, EXAMPLE_SYMBOL_FREE_SPIN, EXAMPLE_SYMBOL_QUEEN, EXAMPLE_SYMBOL_KING, EXAMPLE_SYMBOL_TEN, EXAMPLE_SYMBOL_ACE, EXAMPLE_SYMBOL_JACK, EXAMPLE_SYMBOL_SCATTER, EXAMPLE_SYMBOL_QUEEN, EXAMPLE_SYMBOL_TEN, EXAMPLE_SYMBOL_WILD, EXAMPLE_SYMBOL_KING, EXAMPLE_SYMBOL_JACK, EXAMPLE_SYMBOL_TEN, EXAMPLE_SYMBOL_FREE_SPIN, EXAMPLE_SYMBOL_QUEEN, EXAMPLE_SYMBOL_ACE, EXAMPLE_SYMBOL_JACK, EXAMPLE_SYMBOL_TEN };
		int[] iReel3 = { EXAMPLE_SYMBOL_QUEEN, EXAMPLE_SYMBOL_JACK, EXAMPLE_SYMBOL_TEN, EXAMPLE_SYMBOL_FREE_SPIN, EXAMPLE_SYMBOL_KING, EXAMPLE_SYMBOL_ACE, EXAMPLE_SYMBOL_TEN, EXAMPLE_SYMBOL_WILD, EXAMPLE_SYMBOL_JACK, EXAMPLE_SYMBOL_QUEEN, EXAMPLE_SYMBOL_SCATTER, EXAMPLE_SYMBOL_TEN, EXAMPLE_SYMBOL_KING, EXAMPLE_SYMBOL_JACK, EXAMPLE_SYMBOL_FREE_SPIN, EXAMPLE_SYMBOL_TEN, EXAMPLE_SYMBOL_QUEEN, EXAMPLE_SYMBOL_ACE, EXAMPLE_SYMBOL_JACK, EXAMPLE_SYMBOL_KING };
		int[] iReel4 = { EXAMPLE_SYMBOL_KING, EXAMPLE_SYMBOL_TEN, EXAMPLE_SYMBOL_QUEEN, EXAMPLE_SYMBOL_JACK, EXAMPLE_SYMBOL_FREE_SPIN, EXAMPLE_SYMBOL_ACE, EXAMPLE_SYMBOL_TEN, EXAMPLE_SYMBOL_QUEEN, EXAMPLE_SYMBOL_WILD, EXAMPLE_SYMBOL_JACK, EXAMPLE_SYMBOL_TEN, EXAMPLE_SYMBOL_SCATTER, EXAMPLE_SYMBOL_KING, EXAMPLE_SYMBOL_QUEEN, EXAMPLE_SYMBOL_TEN, EXAMPLE_SYMBOL_JACK, EXAMPLE_SYMBOL_FREE_SPIN, EXAMPLE_SYMBOL_ACE, EXAMPLE_SYMBOL_QUEEN, EXAMPLE_SYMBOL_TEN };
		int[] iReel5 = { EXAMPLE_SYMBOL_ACE, EXAMPLE_SYMBOL_QUEEN, EXAMPLE_SYMBOL_TEN, EXAMPLE_SYMBOL_KING, EXAMPLE_SYMBOL_JACK, EXAMPLE_SYMBOL_TEN, EXAMPLE_SYMBOL_SCATTER, EXAMPLE_SYMBOL_QUEEN, EXAMPLE_SYMBOL_JACK, EXAMPLE_SYMBOL_WILD, EXAMPLE_SYMBOL_TEN, EXAMPLE_SYMBOL_KING, EXAMPLE_SYMBOL_QUEEN, EXAMPLE_SYMBOL_JACK, EXAMPLE_SYMBOL_ACE, EXAMPLE_SYMBOL_TEN, EXAMPLE_SYMBOL_KING, EXAMPLE_SYMBOL_JACK, EXAMPLE_SYMBOL_QUEEN, EXAMPLE_SYMBOL_TEN };

		slotReels[0].InitReelStrip(iReel1, 20);
		slotReels[1].InitReelStrip(iReel2, 20);
		slotReels[2].InitReelStrip(iReel3, 20);
		slotReels[3].InitReelStrip(iReel4, 20);
		slotReels[4].InitReelStrip(iReel5, 20);
		for (int i = 0; i < 5; i++)
		{
			slotReels[i].SetReelPosition(UnityEngine.Random.Range(0, 20));
		}
	}

	public override void InitGraphics()
	{
		base.InitGraphics();

		m_pStaticSymbols	= new PhantomTileMap(symbolsTexture, SlotUtilityFunctions.GetSymbolWidth(m_eSlotType), SlotUtilityFunctions.GetSymbolHeight(m_eSlotType), 126, 126, 8, 1, 1, 1024f, 128f);

		animatingSymbolCount	= EXAMPLE_MAX_SYMBOL_ENUM;
		animatingSymbols		= new AnimatingTileMap[animatingSymbolCount];
		for (int i = 0; i < animatingSymbolCount; i++)
		{
			animatingSymbols[i]	= new AnimatingTileMap(m_pStaticSymbols, null, i, 0, 0, 15);
		}
	}

	public override int GetWildSymbol()
	{
		return EXAMPLE_SYMBOL_WILD;
	}

	public override int GetScatterSymbol()
	{
		return EXAMPLE_SYMBOL_SCATTER;
	}

	public override int GetFreeSpinSymbol()
	{
		return EXAMPLE_SYMBOL_FREE_SPIN;
	}

	// Three free-spin symbols on the reels: the free spins are awarded here, and the family queues them
	public override bool NeedToDoFreeSpins()
	{
		if (GetNumberOfSymbolsOnReels(EXAMPLE_SYMBOL_FREE_SPIN) < 3)
		{
			return false;
		}
		AdjustNumberOfFreeSpins(EXAMPLE_FREE_SPINS_AWARDED);
		return true;
	}
}
