/*
 * Puzzle screens of area 07. TScreen_07_02 keeps three coloured counters that each click advances
 * with wrap-around and shows as sprites. On OK it opens the glasses box only when all three
 * counters and TGameData.Instance.Coin_Item match fixed values. TScreen_07_03 hands out the
 * glasses, and TScreen_07_04 only returns to "07".
 */
using UnityEngine;

public class TScreen_07_02 : TScreen_Base
{
    private SpriteRenderer	Red_Num_Pad;
    private SpriteRenderer	Yellow_Num_Pad;
    private SpriteRenderer	Green_Num_Pad;

    /// <summary>
    /// Each counter indexes Number_Sprite_ary and stays within 0 to Length - 1 after every click.
    /// Each counter starts at 0.
    /// </summary>
    private int		FRed_Num;
    private int		FYellow_Num;
    private int		FGreen_Num;

    public Sprite[]		Number_Sprite_ary;

    private void Awake( )
    {
        Red_Num_Pad		= THelper.GetChild_Component< SpriteRenderer >( this.gameObject, "Red_Num_Pad"		, true );
        Yellow_Num_Pad		= THelper.GetChild_Component< SpriteRenderer >( this.gameObject, "Yellow_Num_Pad"	, true );
        Green_Num_Pad		= THelper.GetChild_Component< SpriteRenderer >( this.gameObject, "Green_Num_Pad"	, true );
    }

    private void Start( )
    {

    }

    protected override void Update( )
    {
        base.Update( );
    }

    protected override void OnClick_Item( string _name )
    {
        switch( _name ){
        case "Down_Button"	: TScreens.Instance.Open( "07"		); break;
        
        // The increment followed by the modulo gives wrap-around: with 4 sprites, a counter at 3
        // becomes 4 % 4 = 0. An empty Number_Sprite_ary would make the modulo throw
        // DivideByZeroException.
        case "Yellow_Button"	: TScreens.Instance.PlaySound_Click_Password_Button( ); FYellow_Num++;	FYellow_Num	%= Number_Sprite_ary.Length;	Yellow_Num_Pad.sprite	= Number_Sprite_ary[ FYellow_Num ]; break;
        case "Red_Button"	: TScreens.Instance.PlaySound_Click_Password_Button( ); FRed_Num++;	FRed_Num	%= Number_Sprite_ary.Length;	Red_Num_Pad.sprite	= Number_Sprite_ary[ FRed_Num ]; break;
        case "Green_Button"	: TScreens.Instance.PlaySound_Click_Password_Button( ); FGreen_Num++;	FGreen_Num	%= Number_Sprite_ary.Length;	Green_Num_Pad.sprite	= Number_Sprite_ary[ FGreen_Num ]; break;

        case "OK_Button"	:
            // All four conditions must hold at once. For example, yellow 2, green 1 and red 3 with
            // Coin_Item not equal to 2 still plays only the click sound.
            if( FYellow_Num == 2 && FGreen_Num == 1 && FRed_Num == 3 && TGameData.Instance.Coin_Item == 2 ){	TScreens.Instance.Open_Glasses_Box( );	}
            else{	TScreens.Instance.PlaySound_Click_Item( );	}
            break;
        }
    }

    public void		Show( )
    {
        // Show only stores the reset as a delegate. The counters and sprites return to index 0
        // when FShow_CallBack is invoked, not during Show itself.
        FShow_CallBack	= delegate{
            FRed_Num	= 0;
            FYellow_Num	= 0;
            FGreen_Num	= 0;

            Yellow_Num_Pad.sprite	= Number_Sprite_ary[ FYellow_Num ];
            Red_Num_Pad.sprite		= Number_Sprite_ary[ FRed_Num ];
            Green_Num_Pad.sprite	= Number_Sprite_ary[ FGreen_Num ];
        };
    }
}

public class TScreen_07_03 : TScreen_Base
{
    private void Start( )
    {

    }

    protected override void Update( )
    {
        base.Update( );
    }

    protected override void OnClick_Item( string _name )
    {
        switch( _name ){
        case "Glasses"	: TScreens.Instance.Get_Glasses_Item( );	break;
        }
    }
}

public class TScreen_07_04 : TScreen_Base
{
    private void Start( )
    {

    }

    protected override void  Update( )
    {
        base.Update( );
    }

    protected override void OnClick_Item( string _name )
    {
        switch( _name ){
        case "Down_Button"	: TScreens.Instance.Open( "07"	);	break;
        }
    }
}
