/*
 * Network registration states valued 0 to 5 in declaration order, ending with Registered_Roaming.
 */
namespace GH1x00Configurator.GSM
{
	public enum NetworkRegistrationStatus
	{
		Not_Registered,
		Registered,
		Not_Registered_Searching,
		Registration_denied,
		Unknown,
		Registered_Roaming
	}
}
