/*
 * Screen 14-00 sends Down back to "11" and opens the light switch close-up "14-06"; other names do
 * nothing.
 */
using UnityEngine;

public class TScreen_14_00	: TScreen_Base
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
        case "Down_Button"	: TScreens.Instance.Open( "11"		);	break;
        case "Light_Switch"	: TScreens.Instance.Open( "14-06"	);	break;
        }
    }
}
