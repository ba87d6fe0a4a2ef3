/*
 * Declares an internal callback interface with one parameterless method, incentivizeUsers.
 */
using UnityEngine;

namespace SelteMex{
	internal interface IuserInIcentivizedCallback{
		void incentivizeUsers();
	}
}
