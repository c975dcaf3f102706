// The example host's game for the hex slot family (PhantomHexSlotGame): the smallest game a maker would make on
// the family, giving only what the maker gives — the layout its art is made for, the symbol pays, the reel strips
// and the symbol graphics (placeholder art assigned by the host's "Hex" scene). Everything else is the family's.
using UnityEngine;

public class ExampleHexGame : PhantomHexSlotGame
{
	public const int HEX_SYMBOL_RUBY		= 0;
	public const int HEX_SYMBOL_EMERALD		= 1;
	public const int HEX_SYMBOL_SAPPHIRE	= 2;
	public const int HEX_SYMBOL_TOPAZ		= 3;
	public const int HEX_SYMBOL_PEARL		= 4;
	public const int HEX_SYMBOL_ONYX		= 5;
	public const int HEX_MAX_SYMBOL_ENUM	= 6;

	// frames of each symbol on the symbols sheet: the still frame first, then its animation
	const int HEX_FRAMES_PER_SYMBOL			= 8;

	public Texture2D symbolsTexture;		// 8 frames of 128x128 a line, one line per symbol
	PhantomTileMap m_pSymbolsTileMap;

	// the layout the art is made for, named before the engine's Awake makes the reels
	public override void Awake()
	{
		m_eSlotType = SlotTypes.PHANTOM_HEX;
		base.Awake();
	}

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

		AddSymbolPay(HEX_SYMBOL_RUBY,		0, 0, 20, 60, 250);
		AddSymbolPay(HEX_SYMBOL_EMERALD,	0, 0, 15, 40, 150);
		AddSymbolPay(HEX_SYMBOL_SAPPHIRE,	0, 0, 10, 30, 100);
		AddSymbolPay(HEX_SYMBOL_TOPAZ,		0, 0, 5, 20, 60);
		AddSymbolPay(HEX_SYMBOL_PEARL,		0, 0, 3, 10, 40);
		AddSymbolPay(HEX_SYMBOL_ONYX,		0, 0, 2, 5, 25);
	}

	public override void InitReelProbs()
	{
		base.InitReelProbs();

		int[] iReel1 = { 5, 4, 3, 5, 2, 4, 1, 5, 3, 4, 0, 5, 4, 2, 3, 5, 4, 1, 3, 5 };
		int[] iReel2 = { 4, 5, 2, 4, 3, 5, 0, 4, 5, 3, 1, 4, 5, 2, 4, 3, 5, 1, 4, 3 };
		int[] iReel3 = { 3, 5, 4, 1, 5, 4, 3, 0, 5, 4, 2, 5, 3, 4, 5, 2, 4, 5, 1, 3 };
		int[] iReel4 = { 5, 3, 4, 2, 5, 1, 4, 3, 5, 0, 4, 5, 3, 2, 4, 5, 1, 3, 4, 5 };
		int[] iReel5 = { 4, 3, 5, 1, 4, 2, 5, 3, 4, 5, 0, 3, 4, 5, 2, 3, 5, 4, 1, 5 };

		slotReels[0].InitReelStrip(iReel1, 20);
		slotReels[0].SetReelPosition(UnityEngine.Random.Range(0, 20));

		slotReels[1].InitReelStrip(iReel2, 20);
		slotReels[1].SetReelPosition(UnityEngine.Random.Range(0, 20));

		slotReels[2].InitReelStrip(iReel3, 20);
		slotReels[2].SetReelPosition(UnityEngine.Random.Range(0, 20));

		slotReels[3].InitReelStrip(iReel4, 20);
		slotReels[3].SetReelPosition(UnityEngine.Random.Range(0, 20));

		slotReels[4].InitReelStrip(iReel5, 20);
		slotReels[4].SetReelPosition(UnityEngine.Random.Range(0, 20));
	}

	public override void InitGraphics()
	{
		base.InitGraphics();

		m_pSymbolsTileMap = new PhantomTileMap(symbolsTexture, SlotUtilityFunctions.GetSymbolWidth(m_eSlotType), SlotUtilityFunctions.GetSymbolHeight(m_eSlotType), 128, 128, HEX_FRAMES_PER_SYMBOL, HEX_MAX_SYMBOL_ENUM, 0, 1024f, 768f);

		animatingSymbolCount = HEX_MAX_SYMBOL_ENUM;
		animatingSymbols = new AnimatingTileMap[animatingSymbolCount];

		for (int i = 0; i < HEX_MAX_SYMBOL_ENUM; i++)
		{
			animatingSymbols[i] = new AnimatingTileMap(m_pSymbolsTileMap, m_pSymbolsTileMap, i * HEX_FRAMES_PER_SYMBOL, i * HEX_FRAMES_PER_SYMBOL + 1, i * HEX_FRAMES_PER_SYMBOL + HEX_FRAMES_PER_SYMBOL - 1, 15);
			animatingSymbols[i].StartAnimating();
		}
	}
}
