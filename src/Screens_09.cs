/*
 * Screens of area 09. The room views 09-00, 09-01 and 09-09 share identical click tables: turn
 * left to "07" and right to "10", open "12" on Candy and "16" on CoffeePot, and pass cabinet
 * numbers 0 to 5 to TScreens.Instance.Open_Cabinet. 09-10 is the same view without Candy and
 * CoffeePot. The remaining screens are close-ups that return to "09" and also open "12" on Candy;
 * two of them add a pickup call. No screen keeps state of its own.
 */
using UnityEngine;

public class TScreen_09_00 : TScreen_Base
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
        // Names not listed fall out of the switch without any action.
        switch( _name ){
        // Left and Right link the neighbouring areas: 09 sits between 07 and 10, and 10-00 in turn
        // sends Left back to "09".
        case "Left_Button"	: TScreens.Instance.Open( "07"	);		break;
        case "Right_Button"	: TScreens.Instance.Open( "10"	);		break;
        case "Candy"		: TScreens.Instance.Open( "12"	);		break;
        case "CoffeePot"	: TScreens.Instance.Open( "16"	);		break;
        
        // Each cabinet name maps to the number in its suffix, so Cabinet_3 calls Open_Cabinet(3).
        // A new cabinet needs its own case here and in 09-01, 09-09 and 09-10.
        case "Cabinet_0"	: TScreens.Instance.Open_Cabinet( 0 ); break;
        case "Cabinet_1"	: TScreens.Instance.Open_Cabinet( 1 ); break;
        case "Cabinet_2"	: TScreens.Instance.Open_Cabinet( 2 ); break;
        case "Cabinet_3"	: TScreens.Instance.Open_Cabinet( 3 ); break;
        case "Cabinet_4"	: TScreens.Instance.Open_Cabinet( 4 ); break;
        case "Cabinet_5"	: TScreens.Instance.Open_Cabinet( 5 ); break;
        }
    }
}

public class TScreen_09_01 : TScreen_Base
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
        // This is the same table as 09-00, so an edit to one room view needs the same edit in the
        // others.
        case "Left_Button"	: TScreens.Instance.Open( "07"	);		break;
        case "Right_Button"	: TScreens.Instance.Open( "10"	);		break;
        case "Candy"		: TScreens.Instance.Open( "12"	);		break;
        case "CoffeePot"	: TScreens.Instance.Open( "16"	);		break;
        
        case "Cabinet_0"	: TScreens.Instance.Open_Cabinet( 0 ); break;
        case "Cabinet_1"	: TScreens.Instance.Open_Cabinet( 1 ); break;
        case "Cabinet_2"	: TScreens.Instance.Open_Cabinet( 2 ); break;
        case "Cabinet_3"	: TScreens.Instance.Open_Cabinet( 3 ); break;
        case "Cabinet_4"	: TScreens.Instance.Open_Cabinet( 4 ); break;
        case "Cabinet_5"	: TScreens.Instance.Open_Cabinet( 5 ); break;
        }
    }
}

public class TScreen_09_02 : TScreen_Base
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
        // Down returns to the room view, and Candy still opens "12". Every close-up from 09-02 to
        // 09-08 and 09-11 does the same.
        case "Down_Button"	: TScreens.Instance.Open( "09"	);		break;
        case "Candy"		: TScreens.Instance.Open( "12"	);		break;
        }
    }
}

public class TScreen_09_03 : TScreen_Base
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
        case "Candy"		: TScreens.Instance.Open( "12"	);		break;
        }
    }
}

public class TScreen_09_04 : TScreen_Base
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
        case "Candy"		: TScreens.Instance.Open( "12"	);		break;
        }
    }
}

public class TScreen_09_05 : TScreen_Base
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
        case "Candy"		: TScreens.Instance.Open( "12"	);		break;
        }
    }
}

public class TScreen_09_06 : TScreen_Base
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
        case "Candy"		: TScreens.Instance.Open( "12"	);		break;
        }
    }
}

public class TScreen_09_07 : TScreen_Base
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
        // Besides the common Down and Candy cases, this close-up hands out the remote control.
        case "RemoteControl"	: TScreens.Instance.Get_RemoteControl_Item( );	break;
        case "Candy"		: TScreens.Instance.Open( "12"	);		break;
        }
    }

}

public class TScreen_09_08 : TScreen_Base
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
        // 09-08 reacts exactly like 09-02 to 09-06.
        case "Down_Button"	: TScreens.Instance.Open( "09"	);		break;
        case "Candy"		: TScreens.Instance.Open( "12"	);		break;
        }
    }
}

public class TScreen_09_09 : TScreen_Base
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
        // This is identical to 09-00, so the cabinets and neighbours react the same whichever of
        // these room views is shown.
        case "Left_Button"	: TScreens.Instance.Open( "07"	);		break;
        case "Right_Button"	: TScreens.Instance.Open( "10"	);		break;
        case "Candy"		: TScreens.Instance.Open( "12"	);		break;
        case "CoffeePot"	: TScreens.Instance.Open( "16"	);		break;
        
        case "Cabinet_0"	: TScreens.Instance.Open_Cabinet( 0 ); break;
        case "Cabinet_1"	: TScreens.Instance.Open_Cabinet( 1 ); break;
        case "Cabinet_2"	: TScreens.Instance.Open_Cabinet( 2 ); break;
        case "Cabinet_3"	: TScreens.Instance.Open_Cabinet( 3 ); break;
        case "Cabinet_4"	: TScreens.Instance.Open_Cabinet( 4 ); break;
        case "Cabinet_5"	: TScreens.Instance.Open_Cabinet( 5 ); break;
        }
    }
}

public class TScreen_09_10 : TScreen_Base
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
        // This view handles neither Candy nor CoffeePot, so clicks on those names do nothing here.
        // Only turning and the six cabinets respond.
        case "Left_Button"	:	TScreens.Instance.Open( "07"	); break;
        case "Right_Button"	:	TScreens.Instance.Open( "10"	); break;
        
        case "Cabinet_0"	: TScreens.Instance.Open_Cabinet( 0 ); break;
        case "Cabinet_1"	: TScreens.Instance.Open_Cabinet( 1 ); break;
        case "Cabinet_2"	: TScreens.Instance.Open_Cabinet( 2 ); break;
        case "Cabinet_3"	: TScreens.Instance.Open_Cabinet( 3 ); break;
        case "Cabinet_4"	: TScreens.Instance.Open_Cabinet( 4 ); break;
        case "Cabinet_5"	: TScreens.Instance.Open_Cabinet( 5 ); break;
        }
    }
}

public class TScreen_09_11 : TScreen_Base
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
        case "Candy"		: TScreens.Instance.Open( "12"	);		break;
        // The screwdriver pickup is this close-up's extra case. Any other name falls through the
        // switch with no effect.
        case "Screwdriver"	: TScreens.Instance.Get_Screwdriver_Item( );	break;
        }
    }
}
