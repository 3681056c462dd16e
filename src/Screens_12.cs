/*
 * Area 12 screens: 12-00 returns to "09" or passes a candy machine click to
 * TScreens.Instance.Coin_Candy_Machine, while 12-01 only returns to "09".
 */
using UnityEngine;

public class TScreen_12_00	: TScreen_Base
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
        case "Down_Button"	: TScreens.Instance.Open( "09"	);			break;
        // This screen runs no check of its own; the click goes straight to Coin_Candy_Machine.
        case "Candy_Machine"	: TScreens.Instance.Coin_Candy_Machine( );	break;
        }
    }
}

public class TScreen_12_01	: TScreen_Base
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
        case "Down_Button"	: TScreens.Instance.Open( "09"	);		break;
        }
    }
}
